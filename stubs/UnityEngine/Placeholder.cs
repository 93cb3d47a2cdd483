// Stand-in for the Unity engine (plain): placeholder until the engine core lands.
namespace UnityEngine { }
