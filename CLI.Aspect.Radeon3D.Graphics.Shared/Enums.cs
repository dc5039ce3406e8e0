using System;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// Members take their values by position, so inserting or reordering any of them shifts the
    /// stored numbers of those that follow.
    /// </summary>
    public enum Tessellation_Option
    {
        LANLETRA,
        UseApp,
        UserSelect
    }

    public enum COPBQO
    {
        CusSelection,
        OptPerformance,
        HiPerformance,
        Balanced,
        HiQuality,
        OptQuality,
    }

    public enum QP
    {
        QualityMode,
        PerformanceMode
    }
    /// <summary>
    /// Cat.AA.AS
    /// </summary>
    public enum MSAAA //Cat.Usage
    {
        Smoothest,
        Smoother,
        Sharper,
        Sharpest,
        /// <summary>
        /// Disabled is -1, so the zero value of this type is Smoothest, not off.
        /// </summary>
        Disabled = -1,
    }
    //0: Smoothest, 1: Smoother, 2: Sharper, 3: Sharpest, -1: Disable
    /// <summary>
    /// Cat.AA.ASA
    /// </summary>
    public enum SSAAA //Cat.Usage
    { 
        Disabled = -1,
        /// <summary>
        /// Performance is 2 and Quality is 1; the values follow the note below, not the declaration
        /// order.
        /// </summary>
        Performance = 2,
        Quality = 1,
    }//-1: Off, 1: Quality, 2: Performance    
    /// <summary>
    /// Cat.TF.TFQ
    /// </summary>
    public enum TFQ_HQP
    { 
       HiQuality = 0,
       Quality = 1,
       Performance = 2,    
    }//0: High Quality: TF.TFQ, 1: Quality: TF.TFQ, 2: Performance: TF.TFQ
    /// <summary>
    /// Cat.TF.ZF
    /// </summary>
    public enum ZF
    { 
       /// <summary>
       /// Off and On are 0x7 and 0xF, so the zero value of this type matches neither member.
       /// </summary>
       Off = 0x7,
       On = 0xF,
    }//0x7: Off: TF.ZF, 0xF: On: TF.ZF
    /// <summary>
    /// Cat.CP.AF
    /// </summary>
    public enum DEE
    {
       Disable = 0,
       Enable = 1,
       /// <summary>
       /// Enable and Enable2 both mean enabled; the stored number alone tells them apart.
       /// </summary>
       Enable2 = 2,
    }//0: Disable: CP.AF, 1: Enable: CP.AF, 2: Enable: CP.AF
    /// <summary>
    /// Cat.CP.EO
    /// </summary>
    public enum EO
    {
       ErrorDiffusion = 0,
       Ordered = 1,
    }//0: Error Diffusion: CP.EO, 1: Ordered: CP.EO
    /// <summary>
    /// Cat.CP.VSR
    /// </summary>
    public enum OAO //Cat.Usage
    {
        Off = 0,
        App = 1,
        On = 2,
    }//0: Off/Override off: CP.VSR, 1: Use Application Settings: CP.VSR, 2: Override on
    /// <summary>
    /// Cat.VP.PQOM
    /// </summary>
    public enum OPQO
    {
        Off = 0,
        AppPerformance = 1,
        AppQuality = 2,
        On = 3,
    }//0: Off/Override off: VP.PQOM, 1: Application (Favor Performance): VP.PQOM, 2: Application (Favor Quality): VP.PQOM, 3: Override on: VP.PQOM
    /// <summary>
    /// Cat.VP.OVV
    /// </summary>
    public enum OA
    {
        Off = 0,
        App = 1
    }//0: Off/Override off: VP.OVV, 1: Application Preference: VP.OVV
    public enum HQPH
    {
        HiQuality = 0,
        Quality = 1,
        Performance = 2,
        HiPerformance = 3,
    }
    public enum APQ
    {
        App = 0,
        Performance = 1,
        Quality = 2,
    }
    /// <summary>
    /// Flags lets a value hold DirectX and OpenGL together, for example 0x0003.
    /// </summary>
    [Flags]
    public enum BuiltIn3DApplicationTypes
    {
        DirectX = 0x0001,
        OpenGL = 0x0002,
    }

    public enum PredefinedCrossFireMode
    {
        Disabled = 0,
        Default = 1,
        AFRFriendly = 2,
        RenderAll_1by1 = 3,
        /// <summary>
        /// NotSet is 4, not 0, so a zero value reads as Disabled.
        /// </summary>
        NotSet = 4,
        CompatibleAFR = 5
    }

    /// <summary>
    /// Cat.SE, numbered as the Radeon3DLegacy swap effects (0..17).
    /// </summary>
    public enum SpecialEffect
    {
        NoEffect, BlackWhite, Classic, InverseColour, PortHole, Sketch, WhiteASCII, GreenASCII, RGB,
        StyBlackWhite, NotSupport, StyColour, ExBlur, Blur, Sharpen, EmBoss, Etch, Contour
    }

    /// <summary>
    /// Forced Z-buffer depth in bits; Disable is 0.
    /// </summary>
    public enum ZBufferDepth
    {
        Disable,
        Force_16Bit = 16,
        Force_24Bit = 24
    }
}
