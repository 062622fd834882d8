// Stand-in for the Fabric audio middleware (not rebuilt): the actions an event can be posted with.
namespace Fabric
{
    public enum EventAction
    {
        PlaySound,
        StopSound
    }
}
