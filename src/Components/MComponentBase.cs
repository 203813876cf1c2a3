namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// 파라미터의 입력 타입.
    /// </summary>
    public enum MParameterInputType
    {
        /// <summary>
        /// Members take implicit values from zero in this order, so inserting or reordering changes
        /// the number behind each existing member.
        /// </summary>
        Int,
        Number,
        Text,
        Bool,
        Data,
        Curve,
        Point,
        Vector,
        Brep,
        Line,
        Geometry,
        Bool2,
        Plane,
        BoolNotButton    // 버튼이 없는 Bool
    }

    /// <summary>
    /// 파라미터의 옵션 종류.
    /// </summary>
    public enum RequireOptionEnum
    {
        /// <summary>
        /// Values also follow declaration order, so add new options at the end.
        /// </summary>
        Required,
        Optional,
        Fixed,
        DisplayOnly,
        TableOnly,
    }
}
