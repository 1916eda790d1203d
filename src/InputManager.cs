/*
 * Gathers a vehicle's driving input from buttons, an external wheel value and device tilt, and
 * returns each steering source clamped to -1..1. Other code sets button and wheel state through
 * the setters. Update builds a ramped button steer when controlType is 1, or reads tilt when it is
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class InputManager : MonoBehaviour
{
    private int controlType = -1;
    public float deltaSteer = 0.05f;
    public float deltaSteerReturn = 0.5f;
    private bool useAccelerate;
    private bool useBrake;
    private bool useLeftSteer;
    private bool useRightSteer;
    private float steerAccum;
    private float wheelInput;
    private float accelInput;
    public float accelerationSensivity = 30.0f;

    public virtual void Awake()
    {
        // SendMessage reaches every component on this GameObject, this one included, so all of
        // them get the starting type of -1, under which Update changes nothing.
        SendMessage("SetControlType", controlType, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void SetControlType(int type)
    {
        controlType = type;
    }

    public virtual void SetAccelerate(bool use)
    {
        useAccelerate = use;
    }

    public virtual void SetBrake(bool use)
    {
        useBrake = use;
    }

    public virtual void SetLeftSteer(bool use)
    {
        useLeftSteer = use;
    }

    public virtual void SetRightSteer(bool use)
    {
        useRightSteer = use;
    }

    public virtual void Update()
    {
        if (controlType == 1)
        {
            if (useLeftSteer && steerAccum > -1)
            {
                steerAccum -= deltaSteer;
                // Clamping to [-1, 0] makes pressing left while steering right snap straight to 0:
                // 0.5 minus 0.05 is 0.45, clamped to 0.
                steerAccum = Mathf.Clamp(steerAccum, -1, 0);
            }
            if (useRightSteer && steerAccum < 1)
            {
                steerAccum += deltaSteer;
                steerAccum = Mathf.Clamp(steerAccum, 0, 1);
            }
            if (!useLeftSteer && !useRightSteer)
            {
                if (steerAccum == 0)
                    return;
                // With no button held, the value steps toward 0 by deltaSteerReturn each frame,
                // not each second: with the default 0.5, 0.8 becomes 0.3, then 0.
                if (-deltaSteerReturn <= steerAccum && steerAccum <= deltaSteerReturn)
                    steerAccum = 0;
                else if (steerAccum > deltaSteerReturn)
                    steerAccum -= deltaSteerReturn;
                else if (steerAccum < -deltaSteerReturn)
                    steerAccum += deltaSteerReturn;
            }
        }
        else if (controlType == 0)
        {
            Vector3 accelVector = Vector3.zero;
            float accelX = Input.acceleration.x;
            // Tilt up to 0.1 is a dead zone and sets accelInput to 0.
            if (Mathf.Abs(accelX) > 0.1f)
                accelVector.x = accelX;
            if (accelVector.sqrMagnitude > 1)
                accelVector.Normalize();
            // Scales by frame time: tilt 0.5 at 0.02 s with sensitivity 30 gives 0.3.
            accelVector *= (Time.deltaTime * accelerationSensivity);
            accelInput = accelVector.x;
        }
    }

    public virtual void SetWheelInput(float input)
    {
        wheelInput = input;
    }

    public virtual bool GetAcceleration()
    {
        return useAccelerate;
    }

    public virtual bool GetBrake()
    {
        return useBrake;
    }

    public virtual float GetButtonSteerInput()
    {
        return Mathf.Clamp(steerAccum, -1, 1);
    }

    public virtual float GetWheelSteerInput()
    {
        return Mathf.Clamp(wheelInput, -1, 1);
    }

    public virtual float GetAccelerometerSteerInput()
    {
        return Mathf.Clamp(accelInput, -1, 1);
    }
}
