/*
 * Standalone input service; it reads the axes exactly as the base class does.
 */
namespace Assets.CodeBase.Infrastructure.Services.Input
{
    public class StandaloneInputService : InputService
    {
    }
}
