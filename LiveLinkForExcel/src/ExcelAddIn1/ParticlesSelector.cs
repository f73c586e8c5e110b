/*
 * Holds the labels and state for a particle-selection dialog and runs that dialog. Execute
 * restores the earlier expression, position, velocity and dataset choices from the dialog
 * properties store. It then passes this same instance to ParticlesForm and shows the form modally.
 * RetrieveNumberOfParticles asks the model service for the particle count of the dataset at
 * DataSetSelected and fills ParticlesTotal and its text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VelteLix;
using LLutil;

namespace ExcelAddIn1
{
	public class ParticlesSelector : IParticlesSelector, ICommand
	{
		private readonly ILocalisationResolver _Localisation;
		private readonly IDialogProperties _DialogProperties;
		private readonly IRennetorModelService _RennetorModelService;

		public string OkButton
		{
			// Each label getter localizes its key on every read and falls back to an empty string
			// when there is no resolver; some labels add a colon, as CheckExpression does.
			get { return (_Localisation != null) ? _Localisation.Localize("OK") : string.Empty; }
		}

		public string CancelButtonText
		{
			get { return (_Localisation != null) ? _Localisation.Localize("Cancel") : string.Empty; }
		}

		public string CheckPosition
		{
			get { return (_Localisation != null) ? _Localisation.Localize("Position") : string.Empty; }
		}

		public string CheckVelocity
		{
			get { return (_Localisation != null) ? _Localisation.Localize("Velocity") : string.Empty; }
		}

		public string CheckExpression
		{
			get { return (_Localisation != null) ? string.Format("{0}:", _Localisation.Localize("Expression")) : string.Empty; }
		}

		public string EvaluateGroupBox
		{
			get { return (_Localisation != null) ? _Localisation.Localize("Evaluate") : string.Empty; }
		}

		public string LimitGroupBox
		{
			get { return (_Localisation != null) ? _Localisation.Localize("Limit") : string.Empty; }
		}

		public string InfoLabel
		{
			get { return (_Localisation != null) ? string.Format("{0}:", _Localisation.Localize("Info")) : string.Empty; }
		}

		public string ParticleNumberLabel
		{
			get { return (_Localisation != null) ? string.Format("{0}:", _Localisation.Localize("Number_of_particles")) : string.Empty; }
		}

		public string DataSetLabel
		{
			get { return (_Localisation != null) ? string.Format("{0}", _Localisation.Localize("Data_set")) : string.Empty; }
		}

		public string Title
		{
			get { return (_Localisation != null) ? _Localisation.LocalizeAndCapitalize("Particles", false) : string.Empty; }
		}

		public System.Drawing.Icon FormIcon
		{
			// A new Icon is built from the resource bitmap's handle on every read.
			get { return System.Drawing.Icon.FromHandle(Properties.Resources.llexcel_dice.GetHicon()); }
		}

		public string[] DataSets { get; private set; }
		public bool DataSetEnabled { get; set; }
		public int DataSetSelected { get; set; }
		public string ParticlesTotalText { get; private set; }
		public int ParticlesTotal { get; private set; }
		public string Expression { get; set; }
		public bool ExpressionEnabled { get; set; }
		public string ParticlesEvaluationLimit { get; set; }
		public bool PositionChecked { get; set; }
		public bool VelocityChecked { get; set; }
		public bool ExpressionChecked { get; set; }
		public bool IsSelected { get; private set; }

		/// <summary>
		/// All four arguments are required, and the dataset tags become DataSets as given;
		/// IsSelected starts false until a dialog is accepted.
		/// </summary>
		public ParticlesSelector(ILocalisationResolver localisation, IRennetorModelService rennetorModelService, IDialogProperties dialogProperties, string[] particleResultsDatasetTags)
		{
			if (localisation == null)
				throw new ArgumentNullException("localisation");
			if (rennetorModelService == null)
				throw new ArgumentNullException("rennetorModelService");
			if (dialogProperties == null)
				throw new ArgumentNullException("dialogProperties");
			if (particleResultsDatasetTags == null)
				throw new ArgumentNullException("particleResultsDatasetTags");

			_Localisation = localisation;
			_RennetorModelService = rennetorModelService;
			_DialogProperties = dialogProperties;

			DataSets = particleResultsDatasetTags;
			IsSelected = false;
		}

		public void Execute()
		{
			if (_DialogProperties != null)
			{
				Expression = _DialogProperties.GetString("expr");
				ExpressionChecked = !string.IsNullOrEmpty(Expression);
				ExpressionEnabled = ExpressionChecked;
				// Flags are stored as integers and count as checked only when equal to 1, so 0, 2
				// or any other value leaves the box unchecked.
				int position = _DialogProperties.GetInt("position");
				PositionChecked = (position == 1);
				int velocity = _DialogProperties.GetInt("velocity");
				VelocityChecked = (velocity == 1);
				var datasetTag = _DialogProperties.GetString("dataset");
				// A stored tag found in DataSets selects its index and loads its particle count:
				// DataSets {"a","b"} with stored "b" gives DataSetSelected 1. An unknown tag falls
				// back to index 0 without loading a count.
				if (DataSets.Contains(datasetTag))
				{
					DataSetSelected = DataSets.ToList().IndexOf(datasetTag);
					RetrieveNumberOfParticles();
				}
				else
				{
					DataSetSelected = 0;
				}
				DataSetEnabled = true;
			}

			using (var dlg = new ParticlesForm(this))
			{
				// IsSelected only turns true on OK; cancelling or closing the form leaves it as it
				// was.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					IsSelected = true;
				}
			}
		}

		public void RetrieveNumberOfParticles()
		{
			// DataSetSelected must be a valid index into DataSets; a count of 250 gives the text
			// "250 points".
			var points = _RennetorModelService.GetNumberofParticlesInDataset(DataSets[DataSetSelected]);
			ParticlesTotal = points;
			ParticlesTotalText = string.Format("{0} points", points);
		}
	}
}
