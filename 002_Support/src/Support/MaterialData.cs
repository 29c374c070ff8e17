/*
 * Holds one material read from an MTL file: a name, scalar values and three color arrays of four
 * entries each. The constructor gives white ambient and diffuse colors, black specular, opacity 1
 * and shininess 100, while the other floats start at 0. DiffuseTexture starts as a new Texture
 * rather than null, so ApplyMaterial's null check passes. LoadMaterialLibrary overwrites only the
 * first three entries of each color array.
 */
namespace Support
{
    /// <summary>
    /// Material values read from an MTL file
    /// </summary>
    internal class MaterialData
    {
        internal string Name;
        internal float Opacity;
        internal float Shininess;
        internal float Reflectance;
        internal float Roughness;
        internal float Bumpiness;
        internal float Glossiness;
        internal float Dissolve;
        internal float[] AmbientColor = new float[4];
        internal float[] DiffuseColor = new float[4];
        internal float[] SpecularColor = new float[4];
        internal Fenrivia.Graphics3D.Texture DiffuseTexture = new Fenrivia.Graphics3D.Texture();

        public MaterialData(string name)
        {
            Name = name;
            Opacity = 1.0f;
            AmbientColor[0] = 1.0f;
            AmbientColor[1] = 1.0f;
            AmbientColor[2] = 1.0f;
            AmbientColor[3] = 1.0f;
            DiffuseColor[0] = 1.0f;
            DiffuseColor[1] = 1.0f;
            DiffuseColor[2] = 1.0f;
            DiffuseColor[3] = 1.0f;
            SpecularColor[0] = 0.0f;
            SpecularColor[1] = 0.0f;
            SpecularColor[2] = 0.0f;
            SpecularColor[3] = 0.0f;
            Shininess = 100.0f;
        }
    }
}
