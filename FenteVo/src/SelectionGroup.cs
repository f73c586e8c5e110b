using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// COM face of VelteLix.SelectionGroup; SelectionGroupImpl holds one and exposes no members of its own.
  /// </summary>
  [Guid("ab7f1ecf-ad33-455a-99ed-2dbb6ec9aea2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface SelectionGroup
  {
  }
}
