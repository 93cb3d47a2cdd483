// Stand-in for Cinemachine's Orbital Transposer body component (plain): a Transposer.
namespace Cinemachine
{
    public class CinemachineOrbitalTransposer : CinemachineTransposer { }
}
