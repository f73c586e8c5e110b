/*
 * Wraps a Selection, the base of LocalSelectionImpl and through it of HideGeomImpl. The calls fall
 * into four groups: scope (global and the geom overloads), bulk picks (all, allGeom, allVoids),
 * entity edits (set, add, remove, inherit) and queries (inputDimension, inputEntities). Each
 * passes a tagged argument list to APIEngine.RunMethod and casts the reply; the modifiers return
 * it as Selection.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class SelectionImpl : AbstractSelectionImpl, Selection
    {
        internal SelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public Selection global()
        {
            return (Selection) APIEngine.RunMethod(this, "global");
        }

        /// <summary>
        /// The geom overloads send only the arguments they take, so geom("g1") sends one string and
        /// geom(2) sends one int.
        /// </summary>
        public Selection geom(string geom)
        {
            return (Selection) APIEngine.RunMethod(this, "geom", 0, geom);
        }

        public Selection geom(string geom, int dim)
        {
            return (Selection) APIEngine.RunMethod(this, "geom", 0, geom, 5, dim);
        }

        /// <summary>
        /// The widest form sends the geometry tag, the upper dimension, the lower dimension and the
        /// type list, in that order.
        /// </summary>
        public Selection geom(string geom, int highdim, int lowdim, string[] typelist)
        {
            return (Selection) APIEngine.RunMethod(this, "geom", 0, geom, 5, highdim, 5, lowdim, 1, typelist);
        }

        public Selection geom(int dim)
        {
            return (Selection) APIEngine.RunMethod(this, "geom", 5, dim);
        }

        public Selection allGeom()
        {
            return (Selection) APIEngine.RunMethod(this, "allGeom");
        }

        public Selection all()
        {
            return (Selection) APIEngine.RunMethod(this, "all");
        }

        /// <summary>
        /// set, add and remove each send the whole params array, so add(1, 2, 3) passes one array
        /// of three entity numbers, and a call with no numbers passes an empty array.
        /// </summary>
        public Selection set(params int[] entities)
        {
            return (Selection) APIEngine.RunMethod(this, "set", 6, entities);
        }

        public Selection add(params int[] entities)
        {
            return (Selection) APIEngine.RunMethod(this, "add", 6, entities);
        }

        public Selection remove(params int[] entities)
        {
            return (Selection) APIEngine.RunMethod(this, "remove", 6, entities);
        }

        /// <summary>
        /// Sends the flag and returns the reply as Selection.
        /// </summary>
        public Selection inherit(bool flag)
        {
            return (Selection) APIEngine.RunMethod(this, "inherit", 3, flag);
        }

        /// <summary>
        /// Both queries unbox or cast the reply directly, to int and int[], so they succeed only if
        /// the engine returns those types.
        /// </summary>
        public int inputDimension()
        {
            return (int) APIEngine.RunMethod(this, "inputDimension");
        }

        public int[] inputEntities()
        {
            return (int[]) APIEngine.RunMethod(this, "inputEntities");
        }
		/// <summary>
		/// Takes no arguments and returns the reply as Selection, like all and allGeom.
		/// </summary>
		public Selection allVoids() {
			return (Selection) APIEngine.RunMethod(this, "allVoids");
    }
    }
}
