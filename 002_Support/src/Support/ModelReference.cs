/*
 * Mutable holder for one ModelData, which Model can replace.
 */
namespace Support {
	internal class ModelReference {
		private ModelData		model;
		internal ModelReference(ModelData data) {model=data;}
		internal ModelData Model {get {return model;} set{model=value;} }
	}
}
