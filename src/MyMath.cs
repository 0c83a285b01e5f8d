public static class MyMath
{
    /// <summary>
    /// 插值宽度: the width at altitude on the straight line between the slice below and the slice above.
    /// </summary>
    public static float CaculateBodyWide(float downWide, float upWide, float downAltitude, float upAltitude, float altitude)
    {
        return downWide + (upWide - downWide) * (altitude - downAltitude) / (upAltitude - downAltitude);
    }
}
