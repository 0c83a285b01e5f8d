/// <summary>
/// Nineteen members, numbered 0 to 18 in declaration order.
/// </summary>
enum MeasuringNode
{
    LowerBackAdjust,
    SpineAdjust,
    LeftUpLegAdjust,
    LeftLegAdjust,
    NeckAdjust,
    LeftArmAdjust,
    LeftForeArmAdjust,
    LeftHand,
    LeftShoulderAdjust,
    Spine1Adjust,
    RighttShoulderAdjust,
    LeftFoot,
    LeftToeBase,
    LeftGluteus,
    LeftOuterBreast,
    Height,
    LegLength,
    ArmLeggth,
    LeftArm
}
