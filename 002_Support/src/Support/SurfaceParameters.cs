/*
 * Stores width, length, height and a ParameterSet. A ParameterSet that is not IsValid throws
 * ArgumentException, and so does any dimension set below a loader minimum.
 */
namespace Support {
	using System;
	internal class SurfaceParameters {
		private double width,length,height;
		private ParameterSet parameters;
		public SurfaceParameters() {parameters=new ParameterSet();}
		/// <summary>
		/// Assigns the dimensions directly, so only the parameter set is checked here.
		/// </summary>
		public SurfaceParameters(double width,double length,double height,ParameterSet parameters) {
			this.width=width; this.length=length; this.height=height; this.parameters=parameters;
			if(!this.parameters.IsValid) throw new ArgumentException(Graphics3DManifestLoaderAlt.GetString(16595));}
		public ParameterSet Parameters {get{return parameters;} set{parameters=value;
			if(!parameters.IsValid) throw new ArgumentException(Graphics3DManifestLoaderAlt.GetString(16595));}}
		/// <summary>
		/// Each setter stores the value before checking it, so after a throw the rejected value
		/// remains in the field.
		/// </summary>
		public double Height {get {return height;} set {height=value;
			if(height<(double)(Graphics3DManifestLoader.GetDouble(56257))) throw new ArgumentException(Graphics3DManifestLoaderAlt.GetString(16678),Graphics3DManifestLoaderAlt.GetString(16781));}}
		public double Length {get {return length;} set {length=value;
			if(length<(double)(Graphics3DManifestLoader.GetDouble(56265))) throw new ArgumentException(Graphics3DManifestLoaderAlt.GetString(16794),Graphics3DManifestLoaderAlt.GetString(16895));}}
		public double Width {get {return width;} set {width=value;
			if(width<(double)(Graphics3DManifestLoader.GetDouble(56273))) throw new ArgumentException(Graphics3DManifestLoaderAlt.GetString(16906),Graphics3DManifestLoaderAlt.GetString(17009));}}
	}
}
