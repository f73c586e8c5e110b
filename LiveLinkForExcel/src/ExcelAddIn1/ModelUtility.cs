using VelteLix.Util;

namespace ExcelAddIn1
{
    /// <summary>
    /// Thin wrapper over the static VelteLix ModelUtil so callers depend on IModelUtil and can be
    /// given a substitute; every member forwards its arguments unchanged.
    /// </summary>
    public class ModelUtility : IModelUtil
    {
        public void Connect(string host, int port)
        {
            ModelUtil.connect(host, port);
        }

        public void Disconnect()
        {
            ModelUtil.disconnect();
        }

        /// <summary>
        /// Each call wraps the returned model in a new RennetorModelService instance.
        /// </summary>
        public IRennetorModelService Create(string tag)
        {
            return new RennetorModelService(ModelUtil.create(tag));
        }

        public IRennetorModelService Load(string modeltag, string filename)
        {
            return new RennetorModelService(ModelUtil.load(modeltag, filename));
        }

        public void ShowProgress(bool progress)
        {
            ModelUtil.showProgress(progress);
        }

        public void ShowProgress(string filename)
        {
            ModelUtil.showProgress(filename);
        }

        public void ServerDisplay(string message)
        {
            ModelUtil.serverDisplay(message);
        }

        public void Remove(string tag)
        {
            ModelUtil.remove(tag);
        }
    }
}
