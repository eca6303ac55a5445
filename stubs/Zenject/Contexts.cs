// Stand-in for Zenject's contexts and installers (Zenject.Context/ProjectContext/SceneContext/
// SceneContextRegistry/MonoInstaller/ZenjectBinding), which are not served here. The SceneContext wakes
// first in a loaded scene (as Zenject's script order makes it do): it binds the components listed by
// ZenjectBinding components, runs its installers' InstallBindings, then injects every behaviour of the
// scene, all before their Awake.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenject;

public abstract class Context : MonoBehaviour
{
    public DiContainer Container { get; protected set; }
}

public class ProjectContext : Context
{
    private static ProjectContext _instance;

    /// <summary>Made on first use, holding the project-wide container with the SceneContextRegistry.</summary>
    public static ProjectContext Instance
    {
        get
        {
            if (_instance) return _instance;
            _instance = new GameObject("ProjectContext").AddComponent<ProjectContext>();
            _instance.Container = new DiContainer();
            _instance.Container.Bind<SceneContextRegistry>().FromInstance(new SceneContextRegistry()).AsSingle();
            return _instance;
        }
    }
}

[DefaultExecutionOrder(-9999)]
public class SceneContext : Context
{
    /// <summary>The installers to run, as set on the component in the scene.</summary>
    public List<MonoInstaller> Installers { get; set; } = new();

    private void Awake()
    {
        var project = ProjectContext.Instance.Container;
        Container = new DiContainer(project);
        project.Resolve<SceneContextRegistry>().Add(this);

        var scene = PlayerLoop.Objects.Where(o => o.scene == gameObject.scene).ToList();
        foreach (var binding in scene.SelectMany(o => o.Components.OfType<ZenjectBinding>()))
            foreach (var c in binding.Components) Container.BindInstance(c.GetType(), c);
        foreach (var installer in Installers)
        {
            installer.Container = Container;
            installer.InstallBindings();
        }
        var behaviours = scene.SelectMany(o => o.Components.OfType<MonoBehaviour>()).Where(b => b is not Context && b is not MonoInstaller).ToList();
        foreach (var b in behaviours) Container.QueueForInject(b);
        foreach (var b in behaviours) Container.InjectQueued(b);
    }

    private void OnDestroy() => ProjectContext.Instance.Container.Resolve<SceneContextRegistry>().Remove(this);
}

public class SceneContextRegistry
{
    private readonly List<SceneContext> _contexts = new();
    internal void Add(SceneContext context) => _contexts.Add(context);
    internal void Remove(SceneContext context) => _contexts.Remove(context);

    public DiContainer GetContainerForScene(Scene scene) =>
        _contexts.FirstOrDefault(c => c.gameObject.scene == scene)?.Container ?? throw new ZenjectException($"Unable to find DiContainer for scene '{scene.name}'");
}

public abstract class MonoInstaller : MonoBehaviour
{
    protected internal DiContainer Container { get; internal set; }
    public virtual void InstallBindings() { }
}

public abstract class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived> { }

/// <summary>Binds the listed scene components to their own types in the scene's container.</summary>
public class ZenjectBinding : MonoBehaviour
{
    public Component[] Components = Array.Empty<Component>();
}
