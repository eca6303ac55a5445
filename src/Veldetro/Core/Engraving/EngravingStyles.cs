using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Engraving;

/// <summary>How a shape is drawn: its color by the grade it shows, and a line's thickness by its style.</summary>
public static class EngravingStyles
{
    public static readonly ZColor Ink = new(0x22, 0x22, 0x22), OnTime = new(0x2E, 0xA0, 0x43), OffTime = new(0xE0, 0x9A, 0x00),
        Missed = new(0xD0, 0x31, 0x2D), Extra = new(0xB0, 0x3A, 0xC0), Paper = new(0xFF, 0xFF, 0xFF);

    /// <summary>A note hit in time is green, hit early or late amber, missed red; an extra note purple; fades are the paper; the rest ink.</summary>
    public static ZColor ToZColor(this EngravingStyle style, GradedObject grade) => style switch
    {
        EngravingStyle.ExtraNote => Extra,
        EngravingStyle.FadeIn or EngravingStyle.FadeOut => Paper,
        _ => grade switch
        {
            GradedNote { IsHit: true } n => Math.Abs(n.TimingAttack) <= GradedNote.PerfectWindow ? OnTime : OffTime,
            GradedNote { IsMissed: true } => Missed,
            _ => Ink
        }
    };

    /// <summary>In engraving units at scale 1, as parts of a staff space.</summary>
    public static float ToLineThickness(this EngravingStyle style) => GlyphNames.StaffSpace * style switch
    {
        EngravingStyle.StaffLine => .13f,
        EngravingStyle.LedgerLine or EngravingStyle.BarLine => .16f,
        EngravingStyle.Stem => .12f,
        EngravingStyle.Beam => .5f,
        EngravingStyle.NoteTiming => .3f,
        _ => .1f
    };
}
