/*
 * Declares the metadata an entity carries: tag, label, comments, author, version, name, owning
 * model, activation, help, documentation markers, and creation and modification times. Setters
 * share the getter's name and return a ModelEntity. dateCreated, dateModified, lastModifiedBy,
 * scope and icon have no setter.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ModelEntity : PrimitiveModelEntity
	{
		 ModelEntity active(bool flag);
		 bool isActive();
		 string tag();
		 ModelEntity tag(string tag);
		 string label();
		 ModelEntity label(string label);
		 string comments();
		 ModelEntity comments(string comment);
		 string author();
		 ModelEntity author(string name);
		 string dateCreated();
		 string version();
		 ModelEntity version(string version);
		 string model();
		 ModelEntity model(string modelTag);
		 string scope();
		 string dateModified();
		 string lastModifiedBy();
		 string help();
		 string help(string name);
		 string icon();
		 ModelEntity resetAuthor(string name);
		 string name();
		 ModelEntity name(string name);
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}
