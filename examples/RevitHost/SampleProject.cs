/*
 * Builds a fixed test model into a given document inside one transaction and keeps its main
 * elements in properties. The private Add places a level, walls, floor and roof with their types,
 * a room, a hosted window and a separate mass, then the site location. Every element goes through
 * the generic Add, which sets its category and any box geometry before adding it.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitHost
{
    /// <summary>
    /// The model the example builds (lengths in feet): a level, a 20 x 15 x 10 room enclosed by four
    /// walls, a floor and a roof, a window in the south wall, and a mass beside the room.
    /// </summary>
    public class SampleProject
    {
        public Document Document { get; private set; }
        public Level Level { get; private set; }
        public Room Room { get; private set; }
        public Wall SouthWall { get; private set; }
        public FamilyInstance Window { get; private set; }
        public FamilyInstance Mass { get; private set; }

        /// <summary>
        /// The document needs at least one phase: the room's phase is the first one, and First
        /// throws when there is none.
        /// </summary>
        public static SampleProject Build(Document document)
        {
            var project = new SampleProject { Document = document };
            using (var t = new Transaction(document, "Sample project"))
            {
                t.Start();
                project.Add();
                t.Commit();
            }
            return project;
        }

        /// <summary>
        /// Elements made without a solid, such as the level and the family symbols, get a category
        /// but no geometry.
        /// </summary>
        private T Add<T>(T element, BuiltInCategory category, Solid solid = null) where T : Element
        {
            element.Category = Document.Settings.Categories.get_Item(category);
            if (solid != null) element.Geometry = new GeometryElement(solid);
            return Document.Add(element);
        }

        private static XYZ P(double x, double y, double z) => new XYZ(x, y, z);

        private void Add()
        {
            Level = Add(new Level { Name = "Level 1" }, BuiltInCategory.OST_Levels);
            var phase = Document.Phases.Cast<Phase>().First();

            var wallType = Document.Add(new WallType { Name = "Generic - 200mm", FamilyName = "Basic Wall", Function = WallFunction.Exterior });
            wallType.AddParameter("Heat Transfer Coefficient (U)", StorageType.Double, 0.35);
            // Each wall is a 0.5 ft thick box outside the 20 x 15 interior. Its location line runs
            // along the wall's centre, 0.25 ft out, and its orientation points away from the room.
            Wall NewWall(string name, XYZ min, XYZ max, XYZ from, XYZ to, XYZ orientation) =>
                Add(new Wall { Name = name, Width = 0.5, Orientation = orientation, TypeId = wallType.Id, LevelId = Level.Id, Location = new LocationCurve(Line.CreateBound(from, to)) },
                    BuiltInCategory.OST_Walls, Solid.Box(min, max));
            // The walls run south, east, north, west, each starting where the last ended, e.g.
            // south from (-0.25, -0.25) to (20.25, -0.25). The south and north boxes span x -0.5
            // to 20.5 and so cover the corners.
            SouthWall = NewWall("South wall", P(-0.5, -0.5, 0), P(20.5, 0, 10), P(-0.25, -0.25, 0), P(20.25, -0.25, 0), XYZ.BasisY.Negate());
            NewWall("East wall", P(20, 0, 0), P(20.5, 15, 10), P(20.25, -0.25, 0), P(20.25, 15.25, 0), XYZ.BasisX);
            NewWall("North wall", P(-0.5, 15, 0), P(20.5, 15.5, 10), P(20.25, 15.25, 0), P(-0.25, 15.25, 0), XYZ.BasisY);
            NewWall("West wall", P(-0.5, 0, 0), P(0, 15, 10), P(-0.25, 15.25, 0), P(-0.25, -0.25, 0), XYZ.BasisX.Negate());

            var floorType = Document.Add(new FloorType { Name = "Generic 300mm", FamilyName = "Floor" });
            // The floor box lies under the level from z -1 to 0. The roof box spans z 10 to 11,
            // which matches its Thickness of 1.0.
            Add(new Floor { Name = "Floor", TypeId = floorType.Id, LevelId = Level.Id }, BuiltInCategory.OST_Floors, Solid.Box(P(-0.5, -0.5, -1), P(20.5, 15.5, 0)));
            var roofType = Document.Add(new RoofType { Name = "Generic 400mm", FamilyName = "Basic Roof" });
            var roof = Add(new RoofBase { Name = "Roof", TypeId = roofType.Id, LevelId = Level.Id }, BuiltInCategory.OST_Roofs, Solid.Box(P(-0.5, -0.5, 10), P(20.5, 15.5, 11)));
            roof.AddParameter("Thickness", StorageType.Double, 1.0, UnitType.UT_Length);

            Room = Add(new Room { Name = "Office", LevelId = Level.Id, Location = new LocationPoint(P(10, 7.5, 0)) }, BuiltInCategory.OST_Rooms, Solid.Box(P(0, 0, 0), P(20, 15, 10)));
            // 20 x 15 gives Area 300, and times the 10 ft height gives Volume 3000.
            Room.AddParameter("Area", StorageType.Double, 300.0, UnitType.UT_Area);
            Room.AddParameter("Volume", StorageType.Double, 3000.0, UnitType.UT_Volume);
            Room.AddParameter(BuiltInParameter.ROOM_PHASE.ToString(), StorageType.ElementId, phase.Id);

            var windowFamily = Document.Add(new Family { Name = "Fixed" });
            var windowSymbol = Add(new FamilySymbol { Name = "1000 x 1200mm", FamilyName = "Fixed", Family = windowFamily }, BuiltInCategory.OST_Windows);
            // The window sits on the south wall's centre line at y -0.25. Its box is 3 ft wide (x
            // 8.5 to 11.5) and 4 ft high (z 2 to 6).
            Window = Add(new FamilyInstance { Name = "Fixed window", TypeId = windowSymbol.Id, Host = SouthWall, FacingOrientation = XYZ.BasisY.Negate(), LevelId = Level.Id, Location = new LocationPoint(P(10, -0.25, 3)) },
                BuiltInCategory.OST_Windows, Solid.Box(P(8.5, -0.5, 2), P(11.5, 0, 6)));

            var massFamily = Document.Add(new Family { Name = "Mass" });
            var massSymbol = Add(new FamilySymbol { Name = "Mass", FamilyName = "Mass", Family = massFamily }, BuiltInCategory.OST_Mass);
            // The mass's point is the centre of its base, and its Height 12 and Width 10 match its
            // box.
            Mass = Add(new FamilyInstance { Name = "Mass 1", TypeId = massSymbol.Id, LevelId = Level.Id, Location = new LocationPoint(P(35, 5, 0)) },
                BuiltInCategory.OST_Mass, Solid.Box(P(30, 0, 0), P(40, 10, 12)));
            Mass.AddParameter("Height", StorageType.Double, 12.0, UnitType.UT_Length);
            Mass.AddParameter("Width", StorageType.Double, 10.0, UnitType.UT_Length);

            // Degrees are converted to radians by multiplying by pi / 180.
            Document.ActiveProjectLocation.SiteLocation = new SiteLocation { Latitude = 59.33 * System.Math.PI / 180, Longitude = 18.06 * System.Math.PI / 180, TimeZone = 1 };
        }
    }
}
