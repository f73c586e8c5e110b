/*
 * Geometry helpers for Revit elements, faces and bounding boxes. They pull solids out of an
 * element's geometry, merge them, read a face's edge loops and normals, and turn a bounding box
 * into an extruded solid. GetFirstSolid and GetSolidForSurfaceUnion walk the geometry the same
 * way, looking at top-level solids and at solids inside geometry instances. The first stops at the
 * first hit, while the second collects every solid and hands the list to UnionSolids.
 * GetBoundaryFaceInfo combines GetFaceEdges and GetCentre into one BoundaryFaceInfo. Failures in
 * the union and extrusion steps are swallowed and show up as null results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace LiveLinkForRevitUtils
{
    public static class ApiExtensions
    {
        /// <summary>
        /// Returns the first solid in geometry iteration order, or null when the element has no
        /// geometry or no solid. There is no check that the solid has volume.
        /// </summary>
        public static Solid GetFirstSolid<T>(this T form, Options geomOptions) where T : Element
        {
            Solid firstSolid = null;
            GetFirstSolidExtracted(form, geomOptions, ref firstSolid);
            return firstSolid;
        }

        /// <summary>
        /// Gathers every top-level solid and every solid one level down inside each geometry
        /// instance, then merges them. Returns null when no solid is found or every union fails.
        /// </summary>
        public static Solid GetSolidForSurfaceUnion<T>(this T form, Options geomOptions) where T : Element
        {
            Solid solidForSurfaceUnion = null;
            List<Solid> solids = new List<Solid>();
            
            Wall wall = form as Wall;

            GeometryElement geomElem = form.get_Geometry(geomOptions);
            if (geomElem != null)
            {
                foreach (GeometryObject geomObj in geomElem)
                {
                    if (geomObj is Solid)
                    {
                        solids.Add(geomObj as Solid);
                    }

                    if (geomObj is GeometryInstance)
                    {
                        var g = geomObj as GeometryInstance;
                        foreach (GeometryObject go in g.SymbolGeometry)
                        {
                            if (go is Solid)
                            {
                                solids.Add(go as Solid);
                            }
                        }
                    }
                }
            }

            solidForSurfaceUnion = UnionSolids(solids);

            return solidForSurfaceUnion;
        }

        /// <summary>
        /// Null when no solid exists or the solid has no faces; otherwise the face at index 0, so
        /// which face comes back depends on Revit's face order.
        /// </summary>
        public static Face GetFirstFace<T>(this T form, Options geomOptions) where T : Element
        {
            Solid firstSolid = GetFirstSolid(form, geomOptions);
            if (firstSolid != null && firstSolid.Faces.Size > 0)
            {
                return firstSolid.Faces[0];
            }
            return null;
        }

        /// <summary>
        /// Produces one inner list per edge loop, with curves in the loop's own edge order. A face
        /// with no loops gives an empty outer list.
        /// </summary>
        public static List<List<Curve>> GetFaceEdges<T>(this T face) where T : Face
        {
            var faceEdges = new List<List<Curve>>();
            foreach (EdgeArray edgeArray in face.EdgeLoops)
            {
                var edgesList = new List<Curve>(); 
                foreach (Edge edge in edgeArray)
                {
                    edgesList.Add(edge.AsCurve());
                }
                faceEdges.Add(edgesList);
            }

            return faceEdges;
        }

        /// <summary>
        /// The centre of the face's UV bounding box.
        /// </summary>
        public static UV GetCentre(this Face face)
        {
            // Example: Min (0,0) and Max (4,2) give (2,1). For a non-rectangular face or a face
            // with holes, this point can lie outside the face.
            BoundingBoxUV box = face.GetBoundingBox();
            return (box.Min + box.Max) * 0.5;
        }

        public static BoundaryFaceInfo GetBoundaryFaceInfo<T>(this T face) where T : Face
        {
            var faceEdges = GetFaceEdges(face);

            // The normal is sampled at the centre of the UV bounding box.
            BoundaryFaceInfo boundaryFaceInfo = new BoundaryFaceInfo
            {
                FaceEdges = faceEdges,
                Normal = face.ComputeNormal(face.GetCentre())
            };

            return boundaryFaceInfo;
        }

        /// <summary>
        /// The ref parameter is left untouched when nothing matches, so the caller's null survives.
        /// The break and the return both end the search at the first solid, whether it is top-level
        /// or nested.
        /// </summary>
        private static void GetFirstSolidExtracted<T>(T form, Options geomOptions, ref Solid firstSolid) where T : Element
        {
            GeometryElement geomElem = form.get_Geometry(geomOptions);
            if (geomElem != null)
            {
                foreach (GeometryObject geomObj in geomElem)
                {
                    if (geomObj is Solid)
                    {
                        firstSolid = geomObj as Solid;
                        break;
                    }

                    if (geomObj is GeometryInstance)
                    {
                        var g = geomObj as GeometryInstance;
                        foreach (GeometryObject go in g.SymbolGeometry)
                        {
                            if (go is Solid)
                            {
                                firstSolid = go as Solid;
                                return;
                            }
                        }
                    }
                }
            }
        }

        public static Solid UnionSolids(this List<Solid> solids)
        {
            Solid unionSolid = null;

            foreach (Solid solid in solids)
            {
                // A solid whose union throws is skipped and the loop continues, so the result can
                // lack pieces. An empty list returns null.
                try
                {
                    if (unionSolid == null)
                    {
                        // The first solid is unioned with itself to get a new solid. Later
                        // in-place unions then change this copy rather than the caller's first
                        // solid.
                        unionSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid, BooleanOperationsType.Union);
                        continue;
                    }

                    BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(unionSolid, solid, BooleanOperationsType.Union);
                }
                catch (Exception)
                {
                }
            }

            return unionSolid;
        }

        public static XYZ GetOutsideNormal<T>(this T face) where T : Face
        {
            // Samples the normal at the middle (normalized parameter 0.5) of the first edge of the
            // first loop, mapped into the face's UV space.
            Edge edge = face.EdgeLoops[0][0];
            UV facePoint = edge.EvaluateOnFace(0.5, face);
            return face.ComputeNormal(facePoint);
        }

        public static Solid ToSolid<T>(this T boundingBox) where T : BoundingBoxXYZ
        {
            XYZ min = boundingBox.Min;
            XYZ max = boundingBox.Max;
            double zValue = boundingBox.Min.Z;
            double height = max.Z - zValue;
            if(height == 0.0)
            {
                zValue = min.Z;
            }

            // Builds a rectangle from the X and Y of Min and Max at height Min.Z, then extrudes it
            // upward by Max.Z minus Min.Z. Example: Min (0,0,1) and Max (2,3,4) give a 2 by 3 base
            // at z 1 that is 3 high.
            XYZ pt0 = min;
            XYZ pt1 = new XYZ(max.X, min.Y, zValue);
            XYZ pt2 = new XYZ(max.X, max.Y, zValue);
            XYZ pt3 = new XYZ(min.X, max.Y, zValue);

            var curveLoops = new List<CurveLoop>();
            CurveLoop cv = new CurveLoop();
            cv.Append(Line.CreateBound(pt0, pt1));
            cv.Append(Line.CreateBound(pt1, pt2));
            cv.Append(Line.CreateBound(pt2, pt3));
            cv.Append(Line.CreateBound(pt3, pt0));
            curveLoops.Add(cv);

            Solid boundingBoxSolid = null;
            // Any extrusion exception leaves the result null instead of propagating.
            try
            {
                boundingBoxSolid = GeometryCreationUtilities.CreateExtrusionGeometry(curveLoops, XYZ.BasisZ, height);
            }
            catch (Exception) { }

            return boundingBoxSolid;
        }

        public static double[] ToDoubleArray(this XYZ xyz)
        {
            // Component order is X, Y, Z.
            return new double[] { xyz.X, xyz.Y, xyz.Z };
        }
    }
}
