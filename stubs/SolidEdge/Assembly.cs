// Stands in for Solid Edge's assembly type library (SolidEdgeAssembly): an assembly document with
// its occurrences of part or subassembly files (each with its place matrix and visibility), the
// occurrences inside subassemblies, and assembly bodies.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using SolidEdgeFramework;
using SolidEdgeGeometry;

namespace SolidEdgeAssembly
{
    [Serializable]
    public class AssemblyDocument : SolidEdgeDocument
    {
        public AssemblyDocument() { Occurrences = new Occurrences(this); }

        public override DocumentTypeConstants Type { get { return DocumentTypeConstants.igAssemblyDocument; } }
        public Occurrences Occurrences { get; private set; }
        public AssemblyBodies AssemblyBodies { get; } = new AssemblyBodies();
        public int UpdateCount { get; private set; }

        /// <summary>
        /// This only counts the calls and recomputes nothing in the assembly, unlike Solid Edge,
        /// which updates the whole assembly.
        /// </summary>
        public void UpdateAll() { UpdateCount++; }
    }

    [Serializable]
    public class Occurrences : ItemCollection<Occurrence>
    {
        private readonly AssemblyDocument _assembly;

        internal Occurrences(AssemblyDocument assembly) { _assembly = assembly; }

        /// <summary>Places the saved document at the origin; names count up per file ("Bracket.par:1").</summary>
        public Occurrence AddByFilename(string OccurrenceFileName)
        {
            string fileName = Path.GetFullPath(OccurrenceFileName);
            int number = this.Cast<Occurrence>().Count(o => o.FileName == fileName) + 1;
            return Add(new Occurrence(fileName, Path.GetFileName(fileName) + ":" + number));
        }
    }

    [Serializable]
    public class Occurrence
    {
        [NonSerialized] private SolidEdgeDocument _document;
        private readonly double[] _matrix = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        internal Occurrence(string fileName, string name)
        {
            FileName = fileName;
            Name = name;
            Visible = true;
        }

        internal string FileName { get; private set; }
        public string Name { get; private set; }
        public bool Visible { get; set; }
        public bool HasBodyOverride { get; set; }
        public bool Subassembly { get { return OccurrenceDocument is AssemblyDocument; } }

        /// <summary>The placed document, read from its file on first use.</summary>
        public object OccurrenceDocument
        {
            get
            {
                if (_document == null)
                    using (FileStream stream = File.OpenRead(FileName))
                        _document = (SolidEdgeDocument)new BinaryFormatter().Deserialize(stream);
                return _document;
            }
        }

        public SubOccurrences SubOccurrences
        {
            get
            {
                var assembly = OccurrenceDocument as AssemblyDocument;
                if (assembly == null) return null;
                var subOccurrences = new SubOccurrences();
                foreach (Occurrence occurrence in assembly.Occurrences)
                    subOccurrences.Add(new SubOccurrence(occurrence, Name));
                return subOccurrences;
            }
        }

        public SubassemblyBodies SubassemblyBodies
        {
            get
            {
                var assembly = OccurrenceDocument as AssemblyDocument;
                if (assembly == null) return null;
                var bodies = new SubassemblyBodies();
                foreach (AssemblyBody body in assembly.AssemblyBodies)
                    bodies.Add(new SubassemblyBody(body));
                return bodies;
            }
        }

        /// <summary>The 4x4 place matrix by columns: element (row i, column j) at i + 4j, the translation in metres at 12-14.</summary>
        public void GetMatrix(ref Array Matrix)
        {
            Matrix = (double[])_matrix.Clone();
        }

        public void Move(double DeltaX, double DeltaY, double DeltaZ)
        {
            _matrix[12] += DeltaX;
            _matrix[13] += DeltaY;
            _matrix[14] += DeltaZ;
        }

        protected void CopyPlacement(Occurrence occurrence)
        {
            occurrence._matrix.CopyTo(_matrix, 0);
            Visible = occurrence.Visible;
            HasBodyOverride = occurrence.HasBodyOverride;
        }
    }

    /// <summary>An occurrence inside a subassembly, named by its path ("Sub.asm:1/Bracket.par:1").</summary>
    public class SubOccurrence : Occurrence
    {
        internal SubOccurrence(Occurrence occurrence, string parentName) : base(occurrence.FileName, parentName + "/" + occurrence.Name)
        {
            CopyPlacement(occurrence);
        }

        public object SubOccurrenceDocument { get { return OccurrenceDocument; } }
    }

    public class SubOccurrences : ItemCollection<SubOccurrence>
    {
        internal new SubOccurrence Add(SubOccurrence occurrence) { return base.Add(occurrence); }
    }

    [Serializable]
    public class AssemblyBody
    {
        public AssemblyBody(Body body) { Body = body; }

        public object Body { get; private set; }
        public bool Visible { get { return ((Body)Body).Visible; } set { ((Body)Body).Visible = value; } }
        public object TopLevelDocument { get; internal set; }
    }

    [Serializable]
    public class AssemblyBodies : ItemCollection<AssemblyBody> { }

    public class SubassemblyBody : AssemblyBody
    {
        internal SubassemblyBody(AssemblyBody body) : base((Body)body.Body) { TopLevelDocument = body.TopLevelDocument; }
    }

    public class SubassemblyBodies : ItemCollection<SubassemblyBody>
    {
        internal new SubassemblyBody Add(SubassemblyBody body) { return base.Add(body); }
    }
}
