using Ninject;
using Ninject.Modules;

namespace Plugin.AlroTra;

/// <summary>
/// One kernel whose bindings come from one module at a time.
/// </summary>
public sealed class NinjectController
{
    private readonly INinjectModule _defaultModule;
    private INinjectModule _module;

    public NinjectController(INinjectModule module)
    {
        _defaultModule = _module = module;
        Kernel = new StandardKernel(module);
    }

    public IKernel Kernel { get; }

    public void SetModule(INinjectModule module)
    {
        Kernel.Unload(_module.Name);
        Kernel.Load(_module = module);
    }

    public void ResetModule()
    {
        SetModule(_defaultModule);
    }
}
