using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// COM face of VelteLix.SelectionContainer; SelectionContainerImpl holds one and exposes no members of its own.
  /// </summary>
  [Guid("7d109f46-d1c4-4ed2-bf7c-e1a5f70cb11d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface SelectionContainer
  {
  }
}
