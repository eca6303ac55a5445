// Stand-in for Unity's script attributes (UnityEngine.SerializeField/RequireComponent/DefaultExecutionOrder):
// SerializeField marks what Instantiate copies, RequireComponent is honoured by AddComponent, and
// DefaultExecutionOrder orders the wake-up of a loaded scene.
namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public sealed class RequireComponent : Attribute
{
    public Type m_Type0;
    public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class DefaultExecutionOrder : Attribute
{
    public int order { get; }
    public DefaultExecutionOrder(int order) { this.order = order; }
}
