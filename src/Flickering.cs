/*
 * Makes two lights flicker together. Each frame both get intensityValue, and setIntensity moves
 * that value up or down by a random step of at most 0.07. Reaching 0.5 starts lightPause, which
 * switches the value to falling after a random delay. Dropping to 0.1 or below switches it back to
 * rising.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Flickering : MonoBehaviour
{
    public float intensityValue;

    public bool increase;

    public Light lightOne;

    public Light lightTwo;
    public Flickering()
    {
    }
    public virtual void Start()
    {
        this.intensityValue = 0.15f;
        this.increase = true;
    }
    public virtual void Update()
    {
        this.lightOne.intensity = this.lightTwo.intensity = this.intensityValue;
        if (!(this.intensityValue < 0.5f))
        {
            // While the value stays at or above 0.5, another lightPause starts each frame, and the
            // value keeps rising until the first one finishes.
            this.StartCoroutine(this.lightPause());
        }
        else
        {
            if (!(this.intensityValue > 0.1f))
            {
                this.increase = true;
            }
        }

        this.setIntensity();
    }

    public virtual IEnumerator lightPause()
    {
        // Both arguments are ints, so this uses the integer overload: the delay is a whole 0 to 4
        // seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 5));
        this.increase = false;
    }

    public virtual void setIntensity()
    {
        if (this.increase)
        {
            this.intensityValue += UnityEngine.Random.Range(0, 0.07f);
            return;
        }

        if (!this.increase)
            this.intensityValue -= UnityEngine.Random.Range(0, 0.07f);
    }
    public virtual void Main()
    {
    }
}
