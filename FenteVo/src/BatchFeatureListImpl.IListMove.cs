/*
 * Forwards move(tag, newPosition) to the wrapped list cast as VelteLix.IListMove.
 */
namespace FenteVo {
    public partial class BatchFeatureListImpl : BatchFeatureList {
        public void move(string tag, int newPosition){
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }
    }
} // end of namespace FenteVo
