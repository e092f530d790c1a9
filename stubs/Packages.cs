// Stand-ins for FMOD's Unity integration (FMODUnity) and PlayFab's client models (PlayFab.ClientModels),
// neither of which is served here: the names the game's scripts use, with nothing called on them.
using System;

namespace FMODUnity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EventRefAttribute : Attribute { }
}

namespace PlayFab.ClientModels
{
    public class CharacterResult { }
}
