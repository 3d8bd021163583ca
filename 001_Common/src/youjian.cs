using UnityEngine;

/// <summary>
/// 邮件界面的类名；代码里只被 UIzhanji 当作静态字段 instance 的类型（UIzhanji 由它复制而来），没有成员被调用
/// </summary>
public class youjian : MonoBehaviour
{
}
