/*
 * Lets the signed-in user record the step they have reached in a lesson. It finds the lesson that
 * holds the step, then creates or updates that user's progress record for the lesson, setting the
 * current step and whether the lesson is complete.
 */
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;

namespace Veldetro.Core.Lessons
{
    public class LessonMutation : ZMutationBase
    {
        public LessonMutation(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// Moves the signed-in user's progress in the step's lesson to the step (one record a lesson
        /// and user); reaching the step with the highest Order completes the lesson.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<LessonProgress> SetLessonProgressStep(string stepId) =>
            Result(nameof(SetLessonProgressStep), async set =>
            {
                var user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
                // The steps are fetched with the lesson because the chosen step's Order and the
                // highest Order among all the lesson's steps are both read below.
                var lesson = await Context.QueryFor<Lesson>().Fetch(l => l.Steps)
                    .Filter(l => l.Steps.Any(s => s.Id == stepId)).LoadRequiredDataModelAsync();
                var step = lesson.Steps.First(s => s.Id == stepId);
                // The upsert works on the record that matches this user and this lesson.
                var query = Context.QueryFor<LessonProgress>(tracking: DataModelTracking.Full)
                    .Filter(p => p.UserId == user.Id && p.LessonId == lesson.Id);
                return await Context.UpsertModel(query, (p, state) =>
                {
                    // Only a new record gets an id and its user and lesson keys; an existing
                    // record keeps the ones it has.
                    if (state == DataState.Created)
                    {
                        p.Id = ModelId.GenerateId();
                        p.UserId = user.Id;
                        p.LessonId = lesson.Id;
                    }
                    p.CurrentStepId = stepId;
                    p.CurrentStepOrder = step.Order;
                    // With steps of Order 1, 2 and 3, reaching step 3 sets IsComplete; moving back
                    // to step 2 clears it again.
                    p.IsComplete = step.Order >= lesson.Steps.Max(s => s.Order);
                    return Task.CompletedTask;
                });
            }, stepId);
    }
}
