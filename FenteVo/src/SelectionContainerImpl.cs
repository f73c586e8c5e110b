/*
 * Wraps a VelteLix.SelectionContainer for COM clients; it only stores the backend object and adds
 * no members.
 */
namespace FenteVo
{
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class SelectionContainerImpl : SelectionContainer
	{
		private VelteLix.SelectionContainer r;

		internal SelectionContainerImpl(VelteLix.SelectionContainer r)
		{
			this.r = r;
		}
	}
}
