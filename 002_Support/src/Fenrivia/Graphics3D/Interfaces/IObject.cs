/*
 * Base contract for IEntityBase and IEntity: copying, binary Save and Restore, Clear, and a Name
 * with change events.
 */
namespace Fenrivia.Graphics3D.Interfaces {
   using System;
   using System.IO;
   public interface IObject
   {
      void Copy(IObject source);
      void Save(BinaryWriter bw);
      void Restore(BinaryReader br);
      void Clear();
      string Name { get; set; }

      event EventHandler NameChanged;
      event EventHandler PropertyValueChanged;
   }
}
