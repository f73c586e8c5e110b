/*
 * Names an icon and the decorations laid over it. Decorations arrive as strings in DecorationStrs.
 * Decorations() parses them into enum values once and caches the list. The static DecorationIcon
 * maps each decoration to its overlay image file name, or to null where no image is drawn.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NIcon {

        public enum Decoration {
            AFTER_CURRENT,
            ANALYSIS_CASE_DISABLED,
            ANALYSIS_CASE_DOF,
            ANALYSIS_CASE_SOLVE_FOR,
            COMPUTE,
            CONSTRAINT_GROUP,
            CONTEXT_ADD,
            CONTRIBUTES,
            CURRENT,
            CURRENT_NOT_BUILT,
            DISABLED,
            DISABLED_TREE,
            EDITED,
            ENABLED,
            ENABLED_TREE,
            ERROR,
            FALLBACK,
            HARMONIC_PERTURBATION,
            INACTIVE,
            LOAD_GROUP,
            LOCKED,
            NEEDS_REBUILD,
            OVERRIDDEN,
            OVERRIDES,
            PHYSICS_DEFAULT,
            PLAIN,
            SKIP,
            USE_AS_SOURCE,
            WARNING
        }

        public String Name { get; set; }
        public List<String> DecorationStrs { get; set; }
        /// <summary>
        /// Cache filled by Decorations(); it stays null until the first call.
        /// </summary>
        private List<Decoration> decorations;

        public NIcon() {
            DecorationStrs = new List<string>();
        }

        /// <summary>
        /// Parses on the first call only and ignores case, so ["error", "Locked"] gives [ERROR,
        /// LOCKED]. Later edits to DecorationStrs are not seen, because the cached list is returned
        /// from then on. An unknown string throws ArgumentException.
        /// </summary>
        public List<Decoration> Decorations() {
            if (decorations == null) {
                decorations = new List<Decoration>();
                foreach (string decStr in DecorationStrs) {
                    decorations.Add((Decoration)Enum.Parse(typeof(Decoration), decStr, true));
                }
            }
            return decorations;
        }

        /// <summary>
        /// Every named Decoration member has a case. AFTER_CURRENT, DISABLED, SKIP, ENABLED,
        /// INACTIVE and PLAIN return null, so callers must handle a null file name as well as a
        /// real one.
        /// </summary>
        public static String DecorationIcon(Decoration decoration) {
            switch(decoration) {
                case Decoration.AFTER_CURRENT:
                    return null;
                case Decoration.ANALYSIS_CASE_DISABLED:
                    return "analysis_case_disabled.png";
                case Decoration.ANALYSIS_CASE_DOF:
                    return "analysis_case_dof.png";
                case Decoration.ANALYSIS_CASE_SOLVE_FOR:
                    return "analysis_case_solve_for.png";
                case Decoration.COMPUTE:
                    return "compute_study.png";
                case Decoration.CONSTRAINT_GROUP:
                    return "constraint_group_overlay.png";
                case Decoration.CONTEXT_ADD:
                    return "add_overlay.png";
                case Decoration.CONTRIBUTES:
                    return "contributes.png";
                case Decoration.CURRENT:
                    return "current.png";
                case Decoration.CURRENT_NOT_BUILT:
                    return "current_notbuilt.png";
                case Decoration.DISABLED:
                    return null;
                case Decoration.DISABLED_TREE:
                    return "disable_overlay.png";
                case Decoration.EDITED:
                    return "edited.png";
                case Decoration.ENABLED_TREE:
                    return "enable_overlay.png";
                case Decoration.ERROR:
                    return "fail.png";
                case Decoration.FALLBACK:
                    return "fallback_overlay.png";
                case Decoration.HARMONIC_PERTURBATION:
                    return "harmonic_perturbation.png";
                case Decoration.LOAD_GROUP:
                    return "load_group_overlay.png";
                case Decoration.LOCKED:
                    return "lock.png";
                case Decoration.NEEDS_REBUILD:
                    return "needs_rebuild.png";
                case Decoration.OVERRIDDEN:
                    return "overridden.png";
                case Decoration.OVERRIDES:
                    return "overrides.png";
                case Decoration.PHYSICS_DEFAULT:
                    return "phys_default_overlay.png";
                // These four share one return: no overlay image.
                case Decoration.SKIP:
                case Decoration.ENABLED:
                case Decoration.INACTIVE:
                case Decoration.PLAIN:
                    return null;
                case Decoration.USE_AS_SOURCE:
                    return "app_use_as_source_overlay.png";
                case Decoration.WARNING:
                    return "warning.png";
                default:
                    // Reached only by an int cast to Decoration that matches no member, since
                    // every named member is handled above.
                    throw new ArgumentException("Unknown decoration");

            }
        }
    }
}
