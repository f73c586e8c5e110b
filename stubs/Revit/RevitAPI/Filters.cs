// Stand-in for the host's element queries: a collector narrowed in place by class, category and
// filters, over the elements the document holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private readonly Document document;
        private readonly List<Func<Element, bool>> conditions = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document) { this.document = document; }

        private FilteredElementCollector Where(Func<Element, bool> condition) { conditions.Add(condition); return this; }
        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => OfCategoryId(new ElementId(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => Where(e => e.Category != null && e.Category.Id == categoryId);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);

        public IList<Element> ToElements() => this.ToList();
        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();
        /// <summary>
        /// With no class, category or filter applied, this yields every element of the document,
        /// while Revit throws when a collector with no filter is enumerated.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => document.Elements.Where(e => conditions.All(c => c(e))).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
        public bool PassesFilter(Document document, ElementId id)
        {
            var element = document.GetElement(id);
            return element != null && PassesFilter(element);
        }
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId categoryId;
        public ElementCategoryFilter(BuiltInCategory category) { categoryId = new ElementId(category); }
        public override bool PassesFilter(Element element) => element?.Category != null && element.Category.Id == categoryId;
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly ElementFilter first, second;
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) { first = filter1; second = filter2; }
        public override bool PassesFilter(Element element) => first.PassesFilter(element) || second.PassesFilter(element);
    }

    public class ExclusionFilter : ElementFilter
    {
        private readonly HashSet<ElementId> excluded;
        public ExclusionFilter(ICollection<ElementId> ids) { excluded = new HashSet<ElementId>(ids); }
        public override bool PassesFilter(Element element) => !excluded.Contains(element.Id);
    }

    public class FamilyInstanceFilter : ElementFilter
    {
        private readonly ElementId symbolId;
        public FamilyInstanceFilter(Document document, ElementId familySymbolId) { symbolId = familySymbolId; }
        public override bool PassesFilter(Element element) => element is FamilyInstance && element.TypeId == symbolId;
    }

    public abstract class FilterRule
    {
        internal abstract bool Passes(Element element);
    }

    public class FilterCategoryRule : FilterRule
    {
        private readonly HashSet<ElementId> categories;
        public FilterCategoryRule(ICollection<ElementId> categories) { this.categories = new HashSet<ElementId>(categories); }
        internal override bool Passes(Element element) => element.Category != null && categories.Contains(element.Category.Id);
    }

    public class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule rule;
        public ElementParameterFilter(FilterRule rule) { this.rule = rule; }
        public override bool PassesFilter(Element element) => rule.Passes(element);
    }

    public class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline outline;
        public BoundingBoxIntersectsFilter(Outline outline) { this.outline = outline; }
        public override bool PassesFilter(Element element) => outline.Intersects(element.get_BoundingBox(null));
    }

    /// <summary>Elements whose box meets the solid's box.</summary>
    public class ElementIntersectsSolidFilter : ElementFilter
    {
        private readonly Outline outline;
        public ElementIntersectsSolidFilter(Solid solid)
        {
            var box = solid.GetBoundingBox();
            outline = new Outline(box.Min, box.Max);
        }
        /// <summary>
        /// Revit tests the element's actual geometry against the solid. Here only bounding boxes
        /// are compared, and views never pass.
        /// </summary>
        public override bool PassesFilter(Element element) => !(element is View) && outline.Intersects(element.get_BoundingBox(null));
    }
}
