namespace Fenrivia.Graphics3D.Interfaces {
   /// <summary>
   /// Interface for a multi-colored element
   /// </summary>
   public interface IMultiColored
   {
      /// <summary>
      /// There is one table per element, and the setter lets callers replace it whole.
      /// </summary>
      ColorTable ColorTable { get; set; }
   }
}
