using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// COM face of VelteLix.StudyContainer; StudyContainerImpl holds one and exposes no members of its own.
  /// </summary>
  [Guid("0b46c98c-5de9-4228-8f6e-9c21a1f6e0c2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface StudyContainer
  {
  }
}
