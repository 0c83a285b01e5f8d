/*
 * Abstract base for sex-specific sizing; subclasses fill bodySize from height and weight.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UserSize : MonoBehaviour
{
    public Dictionary<string, float> bodySize = new Dictionary<string, float>();

    public abstract void SizeSelect(int hight, float weight);

    public abstract float WeightScale(float hight, float weight);
}
