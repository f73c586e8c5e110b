/*
 * Declares running an X and setting one; a subtype adds form and app runs.
 */
namespace IxteTia.XFiles
{
    public interface XRunnable
    {
        void RunX();

        void SetX(X x);
    }

    public interface XDevAppRunnable : XRunnable
    {
        void RunNewFormsX();
        
        void RunAppX();
    }
}
