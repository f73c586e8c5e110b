using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// COM face of VelteLix.ApplicationPkg.AppModel; AppModelImpl holds one and exposes no members of its own.
  /// </summary>
  [Guid("483b4065-6e55-49cc-a54e-89d6bc5c7ba9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface AppModel
  {
  }
}
