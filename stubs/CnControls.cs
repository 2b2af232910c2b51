// Stand-in for CnControls (touch joysticks): the engine stand-in's virtual axes.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName)
        {
            return UnityEngine.Input.GetAxis(axisName);
        }
    }
}
