// Stands in for the EasyTouch controls (ETCJoystick, ETCAxis, ETCInput, the rectTransform() extension); axis values come from the host's input axes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public static class ComponentExtensions
{
    public static RectTransform rectTransform(this Component cp) { return cp.GetComponent<RectTransform>(); }
}

/// <summary>One axis of a control, named as the input axis it reads.</summary>
[System.Serializable]
public class ETCAxis
{
    public string name;
    public float axisValue;
    public ETCAxis(string name) { this.name = name; }
}

/// <summary>A touch stick: while activated, its axes follow the input axes they are named after,
/// raising onTouchStart when the stick leaves the centre, onMove while it is held off it and onTouchUp when it comes back.</summary>
public class ETCJoystick : MonoBehaviour
{
    public bool activated = true;
    public ETCAxis axisX = new ETCAxis("Horizontal"), axisY = new ETCAxis("Vertical");
    public UnityEvent onTouchStart = new UnityEvent(), onMove = new UnityEvent(), onTouchUp = new UnityEvent();
    bool touched;

    // a scene's new stick starts with its axes on
    void Awake() { ETCInput.SetAxisEnabled(axisX.name, true); ETCInput.SetAxisEnabled(axisY.name, true); }

    void Update()
    {
        axisX.axisValue = activated ? ETCInput.GetAxis(axisX.name) : 0;
        axisY.axisValue = activated ? ETCInput.GetAxis(axisY.name) : 0;
        bool held = axisX.axisValue != 0 || axisY.axisValue != 0;
        if (held && !touched) onTouchStart.Invoke();
        if (held) onMove.Invoke();
        else if (touched) onTouchUp.Invoke();
        touched = held;
    }
}

/// <summary>The controls' axes by name; a disabled axis reads 0.</summary>
public static class ETCInput
{
    static readonly HashSet<string> disabled = new HashSet<string>();

    public static float GetAxis(string axisName) { return disabled.Contains(axisName) ? 0 : Input.GetAxis(axisName); }

    public static void SetAxisEnabled(string axisName, bool enable)
    {
        if (enable) disabled.Remove(axisName); else disabled.Add(axisName);
    }
}
