/*
 * Plays Select, Hide, Show and nested Selection instructions against x. Object selections use
 * names, geometry-entity selections use a dimension plus non-negative indices, and object-entity
 * selections are assembled from child Selection elements. run acts straight away for object and
 * geometry types. For object entities, the opening element starts a fresh list in a static field,
 * each child Selection adds one row, and onClose of the parent sends the collected rows. Because
 * the type and the list are static, children read the state their parent set, and the parent must
 * open before its children.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    class XMLPlayerSelect : XMLPlayerStatement
    {
        /// <summary>
        /// Set by run and read again by onClose to know which instruction is closing.
        /// </summary>
        private XMLX.Element xmlxElement;

        /// <summary>
        /// Confirmation is the default. The value is only updated when a 'confirmed' attribute is
        /// present.
        /// </summary>
        bool confirmed = true;

        private enum SelectionType { GEOMENTITY, OBJECT, OBJECTENTITY };
        private static SelectionType DEFAULT_SELECTION_TYPE = SelectionType.GEOMENTITY;
        /// <summary>
        /// Static, so a nested Selection sees the type chosen by its enclosing Select, Hide or
        /// Show.
        /// </summary>
        private static SelectionType type;
        private int eDim;
        private bool hasConfirmedAttr = false;
        /// <summary>
        /// Rows collected from child Selection elements, each row being the object name followed by
        /// its entity names.
        /// </summary>
        private static List<string[]> entitySelections;
        private static int MAX_EDIM = 3; // 3 is max dim for all variants

        public override void run(XElement element, XMLPlayerContext context)
        {
            // The element's local name decides the outer branch: Select, Hide and Show are handled
            // together, and Selection separately.
            xmlxElement = XMLX.GetElement(element.Name.LocalName);

            switch (xmlxElement)
            {
                case XMLX.Element.HIDE:
                case XMLX.Element.SELECT:
                case XMLX.Element.SHOW:
                    XAttribute typeName = element.Attribute(GetXMLXName("type"));
                    XAttribute entityDim = element.Attribute(GetXMLXName("dim"));
                    XAttribute selection = element.Attribute(GetXMLXName("selection"));
                    XAttribute confirmedAtt = element.Attribute(GetXMLXName("confirmed"));

                    if (typeName == null)
                    {
                        type = DEFAULT_SELECTION_TYPE;
                    }
                    else
                    {
                        try
                        {
                            type = (SelectionType)Enum.Parse(typeof(SelectionType), typeName.Value, true);
                        }
                        catch (ArgumentException)
                        {
                            throw new ArgumentException("Invalid 'Select' instruction: Undefined selection type in XML X-file: '" + typeName + "'.");
                        }
                    }

                    // Object selections ignore 'dim'. For the entity types, a missing 'dim'
                    // becomes -1, which CheckDimAttribute then rejects.
                    if (type != SelectionType.OBJECT)
                    {
                        try
                        {
                            eDim = entityDim != null ? Convert.ToInt32(entityDim.Value, 10) : -1;
                        }
                        catch (Exception)
                        {
                            throw new ArgumentException("Invalid 'Select' instruction: Non-integer value for 'dim' attribute: '" + entityDim + "'.");
                        }
                    }

                    hasConfirmedAttr = !(confirmedAtt == null);
                    if (hasConfirmedAttr)
                    {
                        // Anything other than "false", case-insensitive, counts as confirmed. For
                        // example, "no" still confirms.
                        confirmed = !confirmedAtt.Value.ToLowerInvariant().Equals("false");
                    }

                    switch (type)
                    {
                        case SelectionType.OBJECT:
                            switch (xmlxElement)
                            {
                                case XMLX.Element.SELECTION:
                                    break;
                                case XMLX.Element.SELECT:
                                    // Without a 'selection' attribute, an object Select does
                                    // nothing.
                                    if (selection != null)
                                    {
                                        if (hasConfirmedAttr && !confirmed)
                                        {
                                            x.select(selection.Value.Split(' '), false);
                                        }
                                        else
                                        {
                                            x.confirm(selection.Value.Split(' '));
                                        }
                                    }
                                    break;
                                case XMLX.Element.HIDE:
                                    x.hide(selection.Value.Split(' '));
                                    break;
                                case XMLX.Element.SHOW:
                                    x.show(selection.Value.Split(' '));
                                    break;
                            }
                            break;
                        case SelectionType.OBJECTENTITY:
                            CheckDimAttribute(eDim);
                            // A new list replaces any earlier one. Nothing is sent until onClose.
                            entitySelections = new List<string[]>(); // collected by the nested 'Selection' instructions
                            break;
                        case SelectionType.GEOMENTITY:
                            CheckDimAttribute(eDim);
                            if (selection == null)
                            {
                                throw new ArgumentException("Invalid 'Select' instruction: No 'selection' attribute defined.");
                            }

                            // "2 5" becomes [2, 5]. Non-integer or negative entries are rejected
                            // with their position; "-1" fails at element 0.
                            string[] selParts = selection.Value.Split(' ');
                            int[] sel = new int[selParts.Length];
                            for (int i = 0; i < sel.Length; i++)
                            {
                                try
                                {
                                    sel[i] = Convert.ToInt32(selParts[i], 10);
                                }
                                catch (Exception)
                                {
                                    throw new ArgumentException("Invalid 'Select' instruction: Non-integer value in element " + i + " of 'selection' attribute value: '" +
                                        selParts[i] + "'.");
                                }
                                if (sel[i] < 0)
                                {
                                    throw new ArgumentException("Invalid 'Select' instruction: Negative entity index in element " + i + " of 'selection' attribute value: '" +
                                        selParts[i] + "'.");
                                }
                            }

                            switch (xmlxElement)
                            {
                                case XMLX.Element.SELECTION:
                                    break;
                                case XMLX.Element.SELECT:
                                    if (hasConfirmedAttr && !confirmed)
                                    {
                                        x.select(eDim, sel, false);
                                    }
                                    else {
                                        x.confirm(eDim, sel);
                                    }
                                    break;
                                case XMLX.Element.HIDE:
                                    x.hide(eDim, sel);
                                    break;
                                case XMLX.Element.SHOW:
                                    x.show(eDim, sel);
                                    break;
                            }
                            break;
                    }
                    break;
                // Only object-entity selections act on a Selection element. For the other types it
                // is accepted and ignored.
                case XMLX.Element.SELECTION:
                    switch (type)
                    {
                        case SelectionType.OBJECT:
                        case SelectionType.GEOMENTITY:
                            break;
                        case SelectionType.OBJECTENTITY:
                            XAttribute obj = element.Attribute(GetXMLXName("object"));
                            if (obj == null || obj.Value.Length == 0)
                            {
                                throw new ArgumentException("Invalid 'Selection' instruction: Non-empty 'object' attribute value required.");
                            }
                            XAttribute selectedEntities = element.Attribute(GetXMLXName("entities"));
                            string entities = selectedEntities != null ? selectedEntities.Value : "";

                            // The object name is placed first. Union drops duplicates, so object
                            // "g1" with entities "1 2 2" adds ["g1", "1", "2"]. A missing
                            // 'entities' adds ["g1", ""].
                            entitySelections.Add((new[] { obj.Value }).Union(entities.Split(' ')).ToArray());
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the closing of a Select, Hide or Show with object-entity type does work here: it
        /// sends all rows gathered from the children.
        /// </summary>
        public override void onClose(XElement element, XMLPlayerContext context)
        {
            if (xmlxElement != XMLX.Element.SELECTION)
            {
                switch (type)
                {
                    case SelectionType.OBJECT:
                    case SelectionType.GEOMENTITY:
                        break;
                    case SelectionType.OBJECTENTITY:
                        switch (xmlxElement)
                        {
                            case XMLX.Element.SELECTION:
                                break;
                            case XMLX.Element.SELECT:
                                if (hasConfirmedAttr && !confirmed)
                                {
                                    x.select(eDim, entitySelections.ToArray(), false);
                                }
                                else
                                {
                                    x.confirm(eDim, entitySelections.ToArray());
                                }
                                // The list is emptied after a select. For hide and show it stays
                                // until the next opening element replaces it.
                                entitySelections.Clear();
                                break;
                            case XMLX.Element.HIDE:
                                x.hide(eDim, entitySelections.ToArray());
                                break;
                            case XMLX.Element.SHOW:
                                x.show(eDim, entitySelections.ToArray());
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Allowed dimensions are 0 to MAX_EDIM inclusive, so -1 from a missing 'dim' is always
        /// rejected.
        /// </summary>
        private void CheckDimAttribute(int eDim)
        {
            if (eDim < 0 || eDim > MAX_EDIM)
            {
                throw new ArgumentException("Invalid 'Select' instruction: 'dim' attribute value out of range: " + eDim + " (allowed range: [0, " + MAX_EDIM + "]).");
            }
        }
    }
}
