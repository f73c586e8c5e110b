/*
 * Exposes only getters: geometry tags, mesh types and cases, field names and per-field counts, and
 * the dofs, nodes and elements views. Nodes, elements and meshTypes can be filtered by geometry
 * tag.
 */
using System;

namespace VelteLix
{
    public interface XmeshInfo : PrimitiveModelEntity
    {
        String[] geoms();

        XmeshInfoDofs dofs();

        XmeshInfoNodes nodes();

        XmeshInfoNodes nodes(String geomTag);

        XmeshInfoElements elements(String meshType);

        XmeshInfoElements elements(String meshType, String geomTag);

        int nDofs();

        String[] meshTypes();

        String[] meshTypes(String geomTag);

        String[] meshCases();

        String[] fieldNames();

        int[] fieldNDofs();

    }
}
