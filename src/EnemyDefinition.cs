/// <summary>
/// Property bag describing one enemy spawn group: prefab, type, movement, bullet pattern, location,
/// health, attack, bullet, count, spawn timing and position offset. Every value is set through its
/// properties after the empty constructor.
/// </summary>
public class EnemyDefinition{
    public EnemyDefinition(){
    }
    public int PrefabId{get; set;}
    public Constant.EnemyType type{get; set;}
    public Constant.EnemyMovePattern moveType{ get; set;}
    public Constant.Bullet_Pattern bulletPattern { get; set; }
    public Constant.EnemyLocation location{ get; set; }
    public int health{ get; set;}
    public int attack{ get; set;}
	public string defaultBullet{ get; set;}
    public int count { set; get; }
    public float delayBetweenEachSpawn { set; get; }
    public float waitAfterSpawn { set; get; }
    public float positionOffset { get; set; }

}
