/*
 * Interfaces for clipping: an IClip can be enabled for a Viewport, disabled, and gives its Cube
 * bounding box, while an IClippable holds one IClip.
 */
using Fenrivia.Graphics3D.Base;
using Fenrivia.Controls.Toolbox;

namespace Fenrivia.Graphics3D.Interfaces
{
    /// <summary>
    /// 定义剪裁面接口, 如剪裁面, 剪裁体
    /// </summary>
    public interface IClip : IObject 
    {
        #region Methods
        void Enable(Viewport viewer);
        void Disable();
        #endregion

        #region Properties
        bool Enabled { get; set; }
        #endregion

        Cube GetBoundingBox();
    }

    /// <summary>
    /// 定义可剪裁对象接口
    /// </summary>
    public interface IClippable : IObject
    {
        IClip Clip { get; set; }
    }
}
