/// <summary>
/// Holds four tuning values for a cluster shot: an explosion time, a bullet speed, a cluster speed
/// and a cluster count. The constructor sets all four, and each is exposed through a get/set
/// property with no validation.
/// </summary>
public class ClusterDTO
{
    float explosionTime;
    float bulletSpeed;
    float clusterSpeed;
    int clusterCount;
    public ClusterDTO(float pExpTime, float pBulletSpeed, float pClusterSpeed, int pClusterCount)
    {
        explosionTime = pExpTime;
        bulletSpeed = pBulletSpeed;
        clusterSpeed = pClusterSpeed;
        clusterCount = pClusterCount;
    }
    public float ExplosionTime
    {
        get { return explosionTime; }
        set { explosionTime = value; }
    }
    public float BulletSpeed
    {
        get { return bulletSpeed; }
        set { bulletSpeed = value; }
    }
    public float ClusterSpeed
    {
        get { return clusterSpeed; }
        set { clusterSpeed = value; }
    }
    public int ClusterCount
    {
        get { return clusterCount; }
        set { clusterCount = value; }
    }
}
