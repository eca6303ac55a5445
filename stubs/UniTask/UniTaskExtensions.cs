// Stand-in for UniTask (Cysharp.Threading.Tasks), which is not served here: letting a task run on
// unawaited, its failure logged.
namespace Cysharp.Threading.Tasks;

public static class UniTaskExtensions
{
    public static void Forget(this Task task) =>
        task.ContinueWith(t => Serilog.Log.Error(t.Exception, "[TASK] forgotten task failed"), TaskContinuationOptions.OnlyOnFaulted);
}
