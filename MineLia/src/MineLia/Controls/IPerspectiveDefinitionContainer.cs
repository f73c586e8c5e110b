/*
 * Lets an implementer publish one perspective definition for each perspective type, kept in a
 * dictionary.
 */
using System.Collections.Generic;
using static RallaVik.ViewUtil;

namespace MineLia.Controls
{
    public interface IPerspectiveDefinitionContainer
    {
        Dictionary<PerspectiveUtil.PerspectiveType, PerspectiveDefinition> PerspectiveDefinition { get; }
    }
}
