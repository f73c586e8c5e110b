/*
 * List of ExportFeature entries with create overloads taking an operation, a plot group tag with
 * an export type, or those plus a plot name. It also has a run method for the list.
 */
namespace VelteLix
{
    public interface ExportFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        ExportFeature create(System.String  tag, System.String  oper);

        ExportFeature create(System.String  tag,  System.String  plotGroupTag,  System.String  exportType);
        void run();
        /// <summary>
        /// plotName sits between plotGroupTag and exportType, so positional string arguments must
        /// follow that order.
        /// </summary>
        ExportFeature create(System.String  tag,  System.String  plotGroupTag,  System.String  plotName,  System.String  exportType);
    };
};
