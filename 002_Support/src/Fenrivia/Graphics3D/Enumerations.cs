using System;

namespace Fenrivia.Graphics3D
{
    #region Interface

    ///////////////////////////////////////////////////////
    // General
    ///////////////////////////////////////////////////////
    public delegate void ExecuteMethodCallback(Entities.ProgressBar progressBar);

    #endregion


    #region Drawing

    /// <summary>
    /// 可见区域的背景类型
    /// </summary>
    public enum GraphicsControlBackgroundType
    {
        /// <summary>
        /// 纯色
        /// </summary>
        Solid = 0,
        /// <summary>
        /// 渐变（两种颜色色以一种颜色为基色，向另一种过度）
        /// </summary>
        Gradient = 1,
        /// <summary>
        /// 图像
        /// </summary>
        Image = 2,
        /// <summary>
        /// The solid background; the same as Solid.
        /// </summary>
        SolidColor = Solid,
        /// <summary>
        /// The gradient from the bottom over the middle to the top colour; the same as Gradient.
        /// </summary>
        VerticalGradient = Gradient,
        /// <summary>
        /// The background image, drawn as a texture; the same as Image.
        /// </summary>
        EnvMap = Image
    }


    /// <summary>
    /// Defines the graphics control actions
    /// </summary>
    public enum GraphicsControlAction 
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
   
        #region MouseMenu

        /// <summary>
        /// 缩放
        /// </summary>
        Zoom,   
        /// <summary>
        /// 平移
        /// </summary>
        Pan,
        /// <summary>
        /// 旋转
        /// </summary>
        Rotate,
        /// <summary>
        /// 窗口缩放
        /// </summary>
        ZoomWindow,
        /// <summary>
        /// 滚轮缩放
        /// </summary>
        WheelZoom,

        #endregion

        #region Select, ReSelect

        /// <summary>
        /// 拾取选择（选择对象）
        /// </summary>
        SelectByPick,
        /// <summary>
        /// 窗口选择（选择对象）
        /// </summary>
        SelectByWindow,
        /// <summary>
        /// 拾取选择（选择可视对象）
        /// </summary>
        SelectVisibleByPick,
        /// <summary>
        /// 窗口选择（选择可视对象）
        /// </summary>
        SelectVisibleByWindow,
        /// <summary>
        /// 重新拾取选择（重新选择对象）
        /// </summary>
        ReSelectByPick,
        /// <summary>
        /// 窗口重新选择（重新选择对象）
        /// </summary>
        ReSelectByWindow,
        /// <summary>
        /// 拾取重新选择（重新选择可视对象）
        /// </summary>
        ReSelectVisibleByPick,
        /// <summary>
        /// 窗口重新选择（重新选择可视对象）
        /// </summary>
        ReSelectVisibleByWindow,

        #endregion

        #region 旋转中心

        /// <summary>
        /// 锁定旋转中心
        /// </summary>
        ResetRotationCenter, 

        #endregion
        
        #region 查询

        /// <summary>
        /// QueryGeneral is 15 and QueryDistance 16; the explicit values below skip 17 and start
        /// again at 20.
        /// </summary>
        QueryGeneral,
        QueryDistance,
        /// <summary>
        /// 20 is set explicitly, so values 17 to 19 are not reached by implicit numbering here.
        /// </summary>
        QueryCoord = 20,
        QueryDirection = 21,

        #endregion
        
        #region 绘制，编辑
            
        /// <summary>
        /// 绘制
        /// </summary>
        Draw = 18,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit        

        #endregion
    }

    /// <summary>
    /// Defines the graphics control drawing actions
    /// </summary>
    public enum GraphicsControlDrawingAction
    {
        /// <summary>
        /// None is 0, so a default-initialized field means no drawing action.
        /// </summary>
        None,
        Points,
        Line,
        OpenPolyline,
        ClosedPolyline,
        Triangle,
        Circle,
        /// <summary>
        /// No shape is drawn; the designer's default for a control whose drawing is smoothed.
        /// </summary>
        AntiAliasing1X
    }


    /// <summary>
    /// 3D图形控件的显示模式
    /// </summary>
    public enum GraphicsControlViewMode
    {
        /// <summary>
        /// 平行投影视图（视图显示模式）
        /// </summary>
        ParallelView = 0,
        /// <summary>
        /// 透视投影视图（视图显示模式）
        /// </summary>
        PerspectiveView = 1,
        /// <summary>
        /// 平行投影实体（实体显示模式）
        /// </summary>
        ParallelModel = 2,
        /// <summary>
        /// 透视投影实体（实体显示模式）
        /// </summary>
        PerspectiveModel = 3,
        /// <summary>
        /// 第一人称视图（用于漫游）
        /// </summary>
        FirstPerson =4
    }


    #endregion


    #region Entity

    /// <summary>
    /// Defines the marker type of point in OpenGL environment
    /// </summary>
    public enum MarkerType
    {
        /// <summary>
        /// Implicit values run from 0 (Point) to 6 (Cross); persisted ints depend on this order.
        /// </summary>
        Point,
        Cube,
        Sphere,
        Diamond,
        Pyramid,
        Hourglass,
        Cross
    }

    /// <summary>
    /// Defines the marker type of 2d point in OpenGL environment.
    /// </summary>
    public enum Mark2DType
    {
        /// <summary>
        /// Values 0 to 5 in declared order; reordering changes stored numbers.
        /// </summary>
        Plus,
        Asterisk,
        Diamond,
        Circle,
        Minus,
        Pound
    }

    /// <summary>
    /// 轮廓线带表达数据类型
    /// </summary>
    public enum ContourColorRampType
    {
        /// <summary>
        /// 彩虹色带
        /// </summary>
        Rainbow = 0,
        /// <summary>
        /// 灰度
        /// </summary>
        Gray = 1,
        /// <summary>
        /// 自定义
        /// </summary>
        Customized = 2,
        /// <summary>
        /// Count of the built-in ramps; ramp positions from here on are customized.
        /// </summary>
        Last = Customized,
    }

    /// <summary>
    /// Defines the style of 2D/3D data diagrammatizing, including line, makrs and both.
    /// </summary>
    public enum DataXYStyle
    {
        /// <summary>
        /// Both is 2 and is not a bitwise combination of Line and Mark.
        /// </summary>
        Line,
        Mark,
        Both,
    }

    #endregion


    #region Lighting

    /// <summary>
    /// Defines the type of light in OpenGL environment.
    /// </summary>
    public enum LightType
    {
        /// <summary>
        /// Spot is 0; the order fixes the stored integer values.
        /// </summary>
        Spot,
        Positional,
        Directional,
        /// <summary>
        /// A light at infinity, the same as Directional.
        /// </summary>
        Infinite = Directional,
        /// <summary>
        /// A point light, the same as Positional.
        /// </summary>
        Point = Positional
    }

    #endregion


    #region Texting and Rendering

    /// <summary>
    /// Defines the operations for texting.
    /// </summary>
    [Flags]
    public enum Operations
    {
        /// <summary>
        /// Each member is one distinct bit, for example Draw | DrawForPicking = 0x30.
        /// </summary>
        None = 0x0000,
        Copy = 0x0001,
        Initialize = 0x0002,
        Reset = 0x0004,
        Clear = 0x0008,
        Draw = 0x0010,
        DrawForPicking = 0x0020,
        GetExtent = 0x0040,
        Modify = 0x0080,
        DrawForRealTimeDisplaying = 0x0100,
        Save = 0x0200,
        Restore = 0x0400,
        Interact = 0x0800,
        /// <summary>
        /// 0x1000 is the highest bit in use; new members must take 0x2000 and above.
        /// </summary>
        DrawForEnvironmentMapping = 0x1000,
        /// <summary>
        /// The names below are the ones the entities test. Those that skip drawing share the Draw
        /// bit, so a hidden entity or plane is left out of drawing and picking alike.
        /// </summary>
        SimpleDraw = Draw,
        Display = Draw,
        DrawChild = Draw,
        StateText = Draw,
        AO_GL_TRIANGLE_STRIP2 = Draw,
        Pick = DrawForPicking,
        Picking = DrawForPicking,
        DrawForPick = DrawForPicking,
        Extent = GetExtent,
        RealTime = DrawForRealTimeDisplaying,
        Delete = Clear,
        Release = Clear,
        SimplePick = 0x2000,
        Shadow = 0x4000,
        Clip = 0x8000
    }

    /// <summary>
    /// The resolution grading of texture for environment mapping
    /// </summary>
    public enum TextureResolution
    {
        /// <summary>
        /// Ordered from lowest to highest, so comparisons follow resolution.
        /// </summary>
        VeryLow,
        Low,
        Medimum,
        High,
        VeryHigh
    }

    /// <summary>
    /// Defines the alignment of text in local XY plane of its unit vector 
    ///  relative to the unit vector of text's direction.
    /// </summary>
    public enum TextHorizontalAlignment
    {
        /// <summary>
        /// Left is 0, Center 1 and Right 2.
        /// </summary>
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Defines the alignment of text in local YZ plane of its unit vector 
    /// relative to the unit vector of text's direction.
    /// </summary>
    public enum TextVerticalAlignment
    {
        /// <summary>
        /// Values run from top down: Top 0, Middle 1, Bottom 2.
        /// </summary>
        Top,
        Middle,
        /// <summary>
        /// The accent isn't included
        /// </summary>
        Bottom
    }

    /// <summary>
    /// Defines the alignment of text in local ZX plane of its unit vector 
    /// relative to the unit vector of text's direction.
    /// </summary>
    public enum TextDepthAlignment
    {
        /// <summary>
        /// Middle is last (2), unlike the vertical alignment where it is 1.
        /// </summary>
        Front,
        Back,
        Middle,
        /// <summary>
        /// The far side, the same as Back.
        /// </summary>
        Far = Back
    }

    /// <summary>
    /// Font rendering modes with explicit values 0 to 2; only Polygon scales without distortion.
    /// </summary>
    public enum TextAttributeFontMode
    {
        /// <summary>
        /// 只能横向绘制，缩放后失真
        /// </summary>
        Bitmap = 0,
        /// <summary>
        /// 用横向Bitmap变换绘制，可以绘制纵向文字，缩放后失真
        /// </summary>
        TransformedBitmap = 1,
        /// <summary>
        /// 字体来自于轮廓轮廓线，缩放后不失真，可以绘制纵向文字
        /// </summary>
        Polygon = 2,
        /// <summary>
        /// Flat 2D font, the same as Bitmap.
        /// </summary>
        TwoDimentionalFont = Bitmap,
        /// <summary>
        /// The same as Bitmap.
        /// </summary>
        Q = Bitmap,
        /// <summary>
        /// Text lying in a plane, the same as Polygon.
        /// </summary>
        PlaneView = Polygon,
    }

    #endregion
}
