/// <summary>
/// Contract for a Spine skeleton animation component: bone-update events, a LateUpdate hook and its
/// Skeleton.
/// </summary>
public delegate void UpdateBonesDelegate(ISkeletonAnimation skeletonRenderer);

public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;
    event UpdateBonesDelegate UpdateWorld;
    event UpdateBonesDelegate UpdateComplete;
    void LateUpdate();
    Spine.Skeleton Skeleton { get; }
}
