/*
 * Narrows another MEF catalog to the part definitions that satisfy a predicate expression, while
 * change notifications pass straight through to the wrapped catalog. The filter and the event
 * forwarding share only the inner catalog captured at construction, so nothing needs calling
 * before Parts or the events are used.
 */
namespace Rennetor.LiveLink.AutoCAD.Loader
{
    using System;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Create a filtered Catalog
    /// 
    /// NOTE: Not currently used in the AutoCAD LiveLink, just Expression Syntax to get it to compile
    /// </summary>
    public class FilteredCatalog : ComposablePartCatalog, INotifyComposablePartCatalogChanged
    {
        private readonly ComposablePartCatalog _Inner;

        /// <summary>
        /// Null when the inner catalog raises no change events; add and remove then quietly do
        /// nothing.
        /// </summary>
        private readonly INotifyComposablePartCatalogChanged _InnerNotifyChange;

        private readonly IQueryable<ComposablePartDefinition> _PartsQuery;

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get
            {
                return this._PartsQuery;
            }
        }

        public FilteredCatalog(ComposablePartCatalog inner, Expression<Func<ComposablePartDefinition, bool>> expression)
        {
            this._Inner = inner;
            this._InnerNotifyChange = inner as INotifyComposablePartCatalogChanged;
            // Queryable.Where only builds the query, so the predicate runs each time Parts is
            // enumerated; a null inner throws here.
            this._PartsQuery = inner.Parts.Where(expression);
        }

        public event EventHandler<ComposablePartCatalogChangeEventArgs> Changed
        {
            add
            {
                // Handlers go onto the inner catalog itself, so they receive its sender and its
                // unfiltered added and removed definitions.
                if (this._InnerNotifyChange != null)
                {
                    this._InnerNotifyChange.Changed += value;
                }
            }
            remove
            {
                if (this._InnerNotifyChange != null)
                {
                    this._InnerNotifyChange.Changed -= value;
                }
            }
        }

        public event EventHandler<ComposablePartCatalogChangeEventArgs> Changing
        {
            add
            {
                if (this._InnerNotifyChange != null)
                {
                    this._InnerNotifyChange.Changing += value;
                }
            }
            remove
            {
                if (this._InnerNotifyChange != null)
                {
                    this._InnerNotifyChange.Changing -= value;
                }
            }
        }
    }
}
