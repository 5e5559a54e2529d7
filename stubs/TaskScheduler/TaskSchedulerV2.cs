// Stand-in for the COM interop declarations of the Windows Task Scheduler 2.0 service. The service is
// Windows' own and cannot run here: these are declarations only (the members SelviLix calls); creating
// the scheduler object from its CLSID fails under Mono, and the caller's error path runs.
using System.Collections;

namespace TaskScheduler
{
    public enum _TASK_ENUM_FLAGS
    {
        TASK_ENUM_HIDDEN = 1,
    }

    public enum _TASK_STATE
    {
        TASK_STATE_UNKNOWN = 0,
        TASK_STATE_DISABLED = 1,
        TASK_STATE_QUEUED = 2,
        TASK_STATE_READY = 3,
        TASK_STATE_RUNNING = 4,
    }

    public interface TaskScheduler
    {
        void Connect(object serverName, object user, object domain, object password);

        ITaskFolder GetFolder(string path);
    }

    public interface ITaskFolder
    {
        IRegisteredTaskCollection GetTasks(int flags);
    }

    public interface IRegisteredTaskCollection : IEnumerable
    {
    }

    public interface IRegisteredTask
    {
        string Name { get; }

        _TASK_STATE State { get; }

        bool Enabled { get; set; }

        int LastTaskResult { get; }

        System.DateTime LastRunTime { get; }

        System.DateTime NextRunTime { get; }

        ITaskDefinition Definition { get; }

        object Run(object parameters);

        void Stop(int flags);
    }

    public interface ITaskDefinition
    {
        IActionCollection Actions { get; }

        ITriggerCollection Triggers { get; }

        IPrincipal Principal { get; }
    }

    public interface IActionCollection
    {
        IAction this[int index] { get; }
    }

    public interface IAction
    {
    }

    public interface IExecAction : IAction
    {
        string Path { get; }

        string Arguments { get; }

        string WorkingDirectory { get; }
    }

    public interface ITriggerCollection : IEnumerable
    {
    }

    public interface ITrigger
    {
        int Type { get; }

        IRepetitionPattern Repetition { get; }
    }

    public interface IRepetitionPattern
    {
        string Duration { get; }

        bool StopAtDurationEnd { get; }
    }

    public interface IPrincipal
    {
        string UserId { get; }
    }
}
