/*
 * Lists the public synthesizers and lets an admin change a synthesizer's place in that list.
 * PublicOrder both sorts a synthesizer and can hide it: GetSynths drops negative orders, so
 * SetSynthOrder with a negative value takes a synthesizer off the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Auth;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// OrderBy is stable, so synthesizers that share an order keep the order Data.All yields them
    /// in.
    /// </summary>
    public class SynthQuery : ZQueryBase
    {
        public SynthQuery(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// The public synthesizers, lowest PublicOrder first.
        /// </summary>
        public IZResult<List<InstrumentSynthesizer>> GetSynths() => Result(nameof(GetSynths), set =>
            Task.FromResult(Context.Data.All<InstrumentSynthesizer>().Where(s => s.PublicOrder >= 0).OrderBy(s => s.PublicOrder).ToList()));
    }

    public class SynthMutation : ZMutationBase
    {
        public SynthMutation(IZContext context) : base(context)
        {
        }

        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<InstrumentSynthesizer> SetSynthOrder(string id, short order) => Result(nameof(SetSynthOrder), async set =>
        {
            var synth = await Context.LoadRequiredModelId<InstrumentSynthesizer>(id, true);
            synth.PublicOrder = order;
            return synth;
        }, id, order);
    }
}
