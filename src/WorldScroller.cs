/*
 * Each frame, moves every object in objectSet along negative z by a speed chosen from GameState.
 * The speed is zero in the menu or when driving is off, rises toward DesiredSpeed while playing,
 * and brakes to zero after death. Distance travelled raises the target speed.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldScroller : MonoBehaviour
{
    public WorldObjectRuntimeSet objectSet = null;
    public FloatVariable speed;
    public FloatReference acceleration = null;
    public FloatReference MaxSpeed = null;
    public FloatReference distance = null;
    public FloatReference desiredSpeed = null;
    public float speedIncrease;
    public float speedDecrease;
    public List<int> distanceSpeedIncrease;
    public bool canDrive;

    private void Start()
    {
        // The shared speed and MaxSpeed variables are zeroed, so the first target speed is 10 plus
        // any threshold bonus.
        speed.SetValue(0);
        MaxSpeed.Variable.SetValue(0);
    }

    public void OnPlayerKilled()
    {
        GameState.Instance.state = GameState.State.Dead;
    }

    public void OnContinue()
    {
        GameState.Instance.state = GameState.State.Playing;
    }

    public void SetCanDrive(bool b)
    {
        canDrive = b;
    }
    void Update()
    {
        if (GameState.Instance.state == GameState.State.Menu || !canDrive)
        {
            speed.Value = 0;            
        }
        else if (GameState.Instance.state == GameState.State.Playing && canDrive)
        {
            // While playing, acceleration is never allowed below 7.5 per second.
            if (acceleration.Variable.Value < 7.5f)
            {
                acceleration.Variable.SetValue(7.5f);
            }

            desiredSpeed.Variable.SetValue(DesiredSpeed());

            // Speed rises by acceleration and falls by speedDecrease. A step can overshoot the
            // target, and the opposite branch corrects it on the next frame.
            if (speed.Value < desiredSpeed)
            {
                speed.Value += acceleration * Time.deltaTime;
            }
            else if(speed.Value > desiredSpeed)
            {
                speed.Value -= speedDecrease * Time.deltaTime;
            }

            distance.Variable.Value += speed.Value * Time.deltaTime;
        }
        else if(GameState.Instance.state == GameState.State.Dead)
        {
            // The Dead branch is reached only while canDrive is true. Speed falls by 5 per second
            // and is clamped at zero, so from 10 it stops in two seconds.
            if(speed.Value > 0)
            {
                speed.Value -= 5f * Time.deltaTime;
            }

            if(speed.Value < 0)
            {
                speed.Value = 0;
            }
            
        }

        foreach(GameObject go in objectSet.Items)
        {
            // Objects with a Rigidbody get a velocity for physics to apply. Others are shifted
            // directly by this frame's distance.
            if(go.GetComponent<Rigidbody>() != null)
            {
                go.GetComponent<Rigidbody>().velocity = -new Vector3(0, 0, speed.Value);
            }
            else
            {
                go.transform.position -= new Vector3(0, 0, speed.Value * Time.deltaTime);
            }            
        }
    }

    private float DesiredSpeed()
    {
        float baseSpeed = 10;        
        // thresholdsPassed starts at -1 and counts the thresholds already passed. With thresholds
        // 0, 100 and 200 and a distance of 150, it is 1, giving 10 + speedIncrease + MaxSpeed.
        // Below every threshold, it stays -1.
        int thresholdsPassed = -1;
        foreach(int threshold in distanceSpeedIncrease)
        {
            if(threshold < distance.Variable.Value)
            {
                thresholdsPassed++;
            }
        }

        return baseSpeed + (thresholdsPassed * speedIncrease) + MaxSpeed;
    } 
}
