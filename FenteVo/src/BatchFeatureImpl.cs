/*
 * Wraps a VelteLix.BatchFeature for COM clients. Each method here forwards to the wrapped object,
 * and results that are batch features or feature lists come back in new BatchFeatureImpl or
 * BatchFeatureListImpl wrappers. With ClassInterfaceType.None, COM callers reach it only through
 * the interfaces it implements.
 */
namespace FenteVo
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class BatchFeatureImpl : BatchFeature
	{
		// source rennetor object
		private VelteLix.BatchFeature r;
	    /// <summary>
	    /// The constructor is internal, so these wrappers are created only inside this assembly. r
	    /// is not checked for null, so a null surfaces on the first forwarded call.
	    /// </summary>
	    internal BatchFeatureImpl(VelteLix.BatchFeature r)
	    {
	        this.r = r;
	    }
	#region Methods
	    public void attach(string study)
		{
			r.attach(study);
		}
	    public void continueRun()
		{
			r.continueRun();
		}
	    public BatchFeature create(string tag, string oper)
	    {
	        VelteLix.BatchFeature  rtmp = r.create(tag, oper);
	        BatchFeature rnew = new BatchFeatureImpl(rtmp);
	        return rnew;
	    }
	    public void detach()
		{
			r.detach();
		}
	    public BatchFeatureList feature()
	    {
	        VelteLix.BatchFeatureList  rtmp = r.feature();
	        BatchFeatureList rnew = new BatchFeatureListImpl(rtmp);
	        return rnew;
	    }
	    public BatchFeature get_feature(string tag)
	    {
	        VelteLix.BatchFeature  rtmp = r.feature(tag);
	        BatchFeature rnew = new BatchFeatureImpl(rtmp);
	        return rnew;
	    }
	    public void getInitialValue()
		{
			r.getInitialValue();
		}
	    public bool isAttached()
		{
		    return r.isAttached();
		}
	    public void run()
		{
			r.run();
		}
        public string get_study()
		{
		    return r.study();
		}
	    public void study(string tag)
		{
			r.study(tag);
		}
	#endregion Methods
	}
}
