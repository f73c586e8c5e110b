/*
 * Wraps a VelteLix.SelectionGroup in a COM-visible FenteVo.SelectionGroup and keeps the wrapped
 * object in a private field that only the constructor sets.
 */
using System.Runtime.InteropServices;

namespace FenteVo {
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class SelectionGroupImpl: SelectionGroup {
    private VelteLix.SelectionGroup r;

    internal SelectionGroupImpl(VelteLix.SelectionGroup r)  {
        this.r = r;
    }
  } // class SelectionGroupImpl
} // namespace FenteVo
