// Stand-in for the joystick asset's namespace, CnControls. The scripts name it in a using line and
// use none of its members; a namespace is only seen across assemblies when a type is in it.
namespace CnControls {
	class Unused {}
}
