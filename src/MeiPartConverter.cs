/*
 * Derives from TransientObject and exposes a read-only score part; it is constructed from a
 * context, an MEI staff group, an MEI section and a parent score converter.
 */
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MeiXml.Generated;


using IZ.Core.Contexts;using IZ.Core.Data;namespace Veldetro.Xml.MeiXml;

public class MeiPartConverter : TransientObject
{
    public ScorePart Part { get; }

    public MeiPartConverter(
        IZContext context,
        MeiStaffGrp staffGrp,
        MeiSection section,
        MeiScoreConverter scoreConverter) : base(context)
    {
    }
}
