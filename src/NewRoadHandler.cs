using UnityEngine;


#region Role Sturct
/// <summary>
/// 按一个矩形一个矩形为单位移动
/// 这是一个矩形，线性
/// 例如
/// 前边轨道 	0
/// 前边轨道 	1
/// 前边轨道 	2
/// ------------------一个路径开始------------
/// 后边轨道 	400
/// 后边轨道 	401
/// 后边轨道 	402
/// 一条轨道最多200个 >200 就新开一条轨道
/// </summary>
public class RoadModel
{
    public Transform road;
    public Mesh mesh;
    /// <summary>
    /// 轨道索引 1-4表示路段，或者5-6表示终点区和起点区
    /// </summary>
    public int trackIndex;
    /// <summary>
    /// road顶点索引
    /// </summary>
    public int roadIndex;
    public RoadDirection roadDirection;
    public TriangleIndexDirection triangleIndexDirection;
    /// <summary>
    /// 红点在道路上的索引
    /// </summary>
    public int[] redVertexs = new int[2];
    /// <summary>
    /// 蓝点在道路上的索引
    /// </summary>
    public int[] blueVertexs = new int[2];
    public float radius;
    public bool isCurve;
    public bool isSlope;
    public bool isLiner;
    public bool isBridge;
    /// <summary>
    /// 点击road的类型以便给点击的attribute赋值
    /// </summary>
    public DeviceType deviceType;

}
#endregion
