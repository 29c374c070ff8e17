/*
 * Declares a texture store with both indexed and parameterless GetTexture and SetTexture
 * overloads; AddTexture returns an int.
 */
namespace Fenrivia.Graphics3D.Interfaces {
   public interface ITextureable
   {
      int AddTexture(Texture texture);
      void SetTexture(Texture texture);
      void SetTexture(int index, Texture texture);
      Texture GetTexture();
      Texture GetTexture(int index);
      int nTexture { get; }
   }
}
