/*
 * Wraps a VelteLix.BatchFeatureList for COM clients. create forwards tag and oper and returns the
 * new feature in a fresh BatchFeatureImpl.
 */
namespace FenteVo
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class BatchFeatureListImpl : BatchFeatureList
	{
		// source rennetor object
		private VelteLix.BatchFeatureList r;
	    /// <summary>
	    /// The constructor is internal, and r is stored without a null check.
	    /// </summary>
	    internal BatchFeatureListImpl(VelteLix.BatchFeatureList r)
	    {
	        this.r = r;
	    }
	#region Methods
	    public BatchFeature create(string tag, string oper)
	    {
	        VelteLix.BatchFeature  rtmp = r.create(tag, oper);
	        BatchFeature rnew = new BatchFeatureImpl(rtmp);
	        return rnew;
	    }
	#endregion Methods
	}
}
