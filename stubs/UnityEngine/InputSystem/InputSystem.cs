// Stand-in for Unity's Input System event hook (UnityEngine.InputSystem.InputSystem/InputDevice and
// LowLevel.InputEventPtr), which can't be had here: the host queues an event from a device for each
// input it hands on, and onEvent sees it at the start of the next frame.
using System.Collections.Concurrent;
using UnityEngine.InputSystem.LowLevel;

namespace UnityEngine.InputSystem
{
    public class InputDevice
    {
        private static int _nextId;
        public InputDevice(string name) { this.name = name; deviceId = Interlocked.Increment(ref _nextId); }
        public string name { get; }
        public int deviceId { get; }
    }

    public static class InputSystem
    {
        private static readonly ConcurrentQueue<InputEventPtr> Queue = new();
        public static event Action<InputEventPtr, InputDevice> onEvent;

        public static void QueueEvent(InputEventPtr eventPtr) => Queue.Enqueue(eventPtr);

        internal static void Dispatch()
        {
            while (Queue.TryDequeue(out var e)) onEvent?.Invoke(e, e.device);
        }
    }
}

namespace UnityEngine.InputSystem.LowLevel
{
    public readonly struct InputEventPtr
    {
        internal readonly InputDevice device;
        public InputEventPtr(InputDevice device) { this.device = device; time = UnityEngine.Time.time; }
        public int deviceId => device?.deviceId ?? 0;
        public double time { get; }
    }
}
