/*
 * Refreshes the linked result cells on the active worksheet from the running server. Execute
 * returns early when the server check fails. Otherwise it collects the link cells and reads each
 * cell's comment through the properties parser. For comments named RENNETOR it picks a result
 * action by the parsed kind, taking the arguments from a DialogProperties object that starts with
 * defaults from the constants and is overlaid from the comment. The overwrite-check setting is
 * held off during the loop and restored afterwards, and the selection goes back to the cell that
 * was active at the start. On every exit the diagnostics, Excel utility and result action services
 * are disposed and cleared.
 */
using System;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
	/// <summary>
	/// Dispatch a results command.
	/// </summary>
	public class ResultsUpdate : ICommand
	{
		/// <summary>
		/// All services are built by the constructor; the three non-readonly ones are disposed and
		/// set to null in the finally block at the end of Execute.
		/// </summary>
		private readonly IExcelAddinSettings _Settings;
		private readonly IConstants _Constants;
		private readonly ICommonServiceBuilder _Builder;
		private IRennetorDiagnostics _Rennetor;
		private IExcelUtil _ExcelUtil;
		private readonly IExcelActive _Active;
		private readonly IExcelRangeUtil _RangeUtil;
		private readonly ILiveLinkRibbon _Ribbon;
		private IResultAction _ResultAction;
		private readonly IRennetorModelService _RennetorModelService;
		private readonly IPropertiesUtil _PropertiesUtil;

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="ResultsUpdate"/> class.
		/// </summary>
		public ResultsUpdate
			(
				ICommonServiceBuilder commmonServiceBuilder,
				IRennetorModelService rennetorModelService,
				ILiveLinkRibbon ribbon,
				IExcelAddinSettings settings
			)
		{
			// All four arguments are checked before any field is assigned, so a null argument
			// throws ArgumentNullException before any service is created.
			if( null == commmonServiceBuilder )
			{
				throw new ArgumentNullException( "commonServiceBuilder" );
			}

			if( null == ribbon )
			{
				throw new ArgumentNullException( "ribbon" );
			}

			if( null == rennetorModelService )
			{
				throw new ArgumentNullException( "rennetorModelService" );
			}

			if( null == settings )
			{
				throw new ArgumentNullException( "settings" );
			}

			_Builder = commmonServiceBuilder;
			_Ribbon = ribbon;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			// The remaining services come from the builder rather than from the caller, so this
			// class owns the diagnostics, Excel utility and result action it later disposes.
			_Rennetor = _Builder.CreateRennetorDiagnostics();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Active = _Builder.CreateExcelActive();
			_RangeUtil = _Builder.CreateExcelRangeUtil();
			_ResultAction = _Builder.CreateResultAction();
			_PropertiesUtil = _Builder.CreatePropertyUtil();
			_Constants = _Builder.CreateConstants();
		}

		public void Execute()
		{
			try
			{
				// When the server check fails nothing is read or written, and the outer finally
				// still disposes the services.
				if( !_Rennetor.IsServerRunning( _Ribbon, true ) )
				{
					return;
				}

				Excel.Worksheet sheet = _Active.GetOrAddActiveSheet();

				// The cell active before the refresh is kept so it can be selected again once
				// every link cell has been visited.
				Excel.Range aCell = _Active.GetActiveCell();

				Excel.Range[] cells = _ExcelUtil.GetLinkCells( sheet );

                // The overwrite check is switched off for the whole refresh so that rewriting
                // already linked cells does not prompt for each one. It is restored when the refresh
                // ends, whether normally or through an exception.
                bool overwriteChecked = _Settings.OverWriteCheck;
                _Settings.OverWriteCheck = false;
				try
				{

				// The status text is set once, before the loop; ClearStatus below runs inside the
				// loop.
				_ExcelUtil.SetStatus( "Updating" );

				foreach( Excel.Range aRange in cells )
				{
					string rangeAddress = _RangeUtil.Range2String( aRange );

					Debug.WriteLine( rangeAddress );

					string comment = _ExcelUtil.GetComment( aRange );

					// The same parser object is reused for every cell by assigning that cell's
					// comment to Property before GetName and GetKind are read.
					_PropertiesUtil.Property = comment;

					// Only cells whose comment parses with the name "RENNETOR" are refreshed. Other
					// commented cells are skipped silently.
					if( !string.IsNullOrEmpty( _PropertiesUtil.GetName() ) &&
						_PropertiesUtil.GetName().Equals( "RENNETOR" ) )
					{
						string kind = _PropertiesUtil.GetKind();

						switch( kind )
						{
						case "Tables":
						{
							// The defaults come from the Tables constants, and the comment
							// overrides them only when it contains the exact text "RENNETOR
							// Tables". A comment that parses as name RENNETOR with kind Tables but
							// lacks that phrase still reaches TableAction, using the default tag.
							DialogProperties dialogProperties = new DialogProperties( _Constants.PropertiesTables );

							if( !string.IsNullOrEmpty( comment ) && comment.Contains( "RENNETOR Tables" ) )
							{
								dialogProperties.SetFromString( comment );
							}

							string tag = dialogProperties.GetString ("tag");

							_ResultAction.TableAction( aRange, _RennetorModelService, tag );

						}
							break;

						case "DerivedValues":
						{
							DialogProperties dialogProperties = new DialogProperties( _Constants.PropertiesDerived );

							if( !string.IsNullOrEmpty( comment ) && comment.Contains( "RENNETOR DerivedValues" ) )
							{
								dialogProperties.SetFromString( comment );
							}

							string tag = dialogProperties.GetString ("tag");

							_ResultAction.DerivedAction( aRange, _RennetorModelService, tag );

						}
							break;

						case "EvalPoint":
						{
							DialogProperties dialogProperties = new DialogProperties( _Constants.PropertiesEvalpoint );

							if( !string.IsNullOrEmpty( comment ) && comment.Contains( "RENNETOR EvalPoint" ) )
							{
								dialogProperties.SetFromString( comment );
							}

							string dataset = dialogProperties.GetString ("dataset");

							int[] idx = dialogProperties.GetIntArray ("idx");

							string expr = dialogProperties.GetString ("expr");

							// EvalPointAction takes expr before dataset, the reverse of the order
							// in which they are read above.
							_ResultAction.EvalPointAction( aRange, _RennetorModelService, expr, dataset, idx );

						}

							break;

						case "Interpolation":
						{
							DialogProperties dialogProperties = new DialogProperties( _Constants.PropertiesInterpolation );

							if( !string.IsNullOrEmpty( comment ) && comment.Contains( "RENNETOR Interpolation" ) )
							{
								dialogProperties.SetFromString( comment );
							}

							string range = dialogProperties.GetString ("range");

							string dataset = dialogProperties.GetString ("dataset");

							string expr = dialogProperties.GetString ("expr");

							int paramidx = dialogProperties.GetInt ("paramidx");

							// The header flag is read from the comment parser, not from
							// dialogProperties. Only the exact string "yes" gives true, so "Yes"
							// or a missing value gives false.
							string sHeader = _PropertiesUtil.Get( "header" );

							bool boolheader = sHeader == "yes" ? true : false;

							_ResultAction.InterpolationAction( aRange, _RennetorModelService, range, dataset, expr, paramidx,
								boolheader );

						}
							break;
						case "Particle":
						{
							DialogProperties dialogProperties = new DialogProperties( _Constants.PropertiesParticle );

							if( !string.IsNullOrEmpty( comment ) && comment.Contains( "RENNETOR Particle" ) )
							{
								dialogProperties.SetFromString( comment );
							}

							string expr = dialogProperties.GetString ("expr");

							string dataset = dialogProperties.GetString ("dataset");

							int number = dialogProperties.GetInt ("number");

							int position = dialogProperties.GetInt ("position");

							int velocity = dialogProperties.GetInt ("velocity");

							// ParticleAction takes its arguments in the order dataset, position,
							// velocity, expr, number, which differs from the order in which they
							// are read.
							_ResultAction.ParticleAction( aRange, _RennetorModelService, dataset, position, velocity, expr,
								number );
						}
							break;
						// Model and Sweep links are recognised but get no refresh here.
						case "Model":
						case "Sweep":
							// do nothing
							break;
						default:
							// An unknown kind is only logged, and the loop moves on to the next
							// cell.
							Debug.WriteLine( "results_update_Click: Unknown kind: {1}", 1, _PropertiesUtil.GetKind() );
							break;
						}

						// This runs after every cell named RENNETOR, including Model, Sweep and
						// unknown kinds, but not for cells that fail the name check.
						_ExcelUtil.ClearStatus();
					}
				}

				// This is reached only when the loop finishes without an exception.
				aCell.Select();
				}
				finally
				{
                _Settings.OverWriteCheck = overwriteChecked; 
				}
			}
			finally
			{
				// Each service is disposed and its field cleared, and the null checks skip any
				// field that is already cleared.
				if( _Rennetor != null )
				{
					_Rennetor.Dispose();
					_Rennetor = null;
				}

				if( _ExcelUtil != null )
				{
					_ExcelUtil.Dispose();
					_ExcelUtil = null;
				}

				if( _ResultAction != null )
				{
					_ResultAction.Dispose();
					_ResultAction = null;
				}
			}
		}
	}
}
