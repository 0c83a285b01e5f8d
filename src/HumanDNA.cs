/*
 * Names the bones the body rules adjust: the shown code reads only these field names, through
 * reflection, to find or build same-named bones under the figure, so renaming a field changes the
 * bone that must exist.
 */
using UnityEngine;

/// <summary>
/// 骨骼: one field per bone that the body rules adjust; the field names are the bones' names.
/// </summary>
public class HumanDNA
{
    /// <summary>
    /// Every field, the root included, needs a matching child, because Adjust's Awake reads the
    /// scale of each found bone.
    /// </summary>
    public Transform RootPosition;
    public Transform hip;
    public Transform straddle;
    public Transform underChest;
    public Transform abdomenLower;
    public Transform chest;
    public Transform chestUpper;
    public Transform lPectoral;
    public Transform rPectoral;
    public Transform pelvis;
    public Transform waist;
    public Transform lGluteus;
    public Transform rGluteus;
    public Transform lThighBend;
    public Transform rThighBend;
    public Transform lThighTwist;
    public Transform rThighTwist;
    public Transform lShldrBend;
    public Transform rShldrBend;
    public Transform lShldrTwist;
    public Transform rShldrTwist;
    public Transform lCollar;
    public Transform rCollar;
    public Transform head;
    public Transform face;
    public Transform neckLower;
    public Transform lNostril;
    public Transform rNostril;
    public Transform Nose;
    public Transform lowerFaceRig;
    public Transform lowerJaw;
    public Transform BelowJaw;
    public Transform Chin;
}
