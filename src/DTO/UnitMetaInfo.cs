/*
 * Plain data holders for unit stats, bullet stats, pickups and an integer range; the constructors
 * copy their arguments into properties without checks.
 */
namespace DTO {
	public class UnitMetaInfo {
        public UnitMetaInfo(int id, string name, Constant.Theater theater, int speed,int health, int dafaultBullet) {
			this.id = id;
			this.name = name;
            this.theater = theater;
			Speed = speed;
			this.health = health;
			this.dafaultBullet = dafaultBullet;
		}
		public int id {get;set;}
        public string name { get; set; }
        public Constant.Theater theater { get; set; }
		public int Speed {get;set;}
		public int health {get;set;}
		public int dafaultBullet {get;set;}

	}

	public class BulletMetaInfo {
        public BulletMetaInfo(int id, int speed, int demage, string spriteName, Constant.Bullet_Pattern pattern)
        {
			this.id = id;
			Speed = speed;
			this.demage = demage;
			this.pattern = pattern;
		    this.spriteName = spriteName;
		}
		public int id {get;set;}
		public int Speed {get;set;}
		public int demage {get;set;}
        public string spriteName { get; set;}
		public Constant.Bullet_Pattern pattern {get;set;}

	}

    public class Pickup {

        public Pickup(Constant.PICK_UP mType, int mValue) {
            this.mType = mType;
            this.mValue = mValue;
        }
        /// <summary>
        /// This constructor leaves mType and mValue at their defaults, the enum's zero value and 0.
        /// The other constructor leaves mSecondaryWeaponType at its zero value and
        /// isSecondaryWeaponUpgrade false, so readers must know which one built the pickup.
        /// </summary>
        public Pickup(Constant.Player_Secondary_Weapon_Type mType, bool pIsSecondaryWeaponUpgrade) {
            mSecondaryWeaponType = mType;
            isSecondaryWeaponUpgrade = pIsSecondaryWeaponUpgrade;
        }

        public Constant.PICK_UP mType { get; set;}
        public Constant.Player_Secondary_Weapon_Type mSecondaryWeaponType { get; set;}
        public int mValue { get; set; }
        public bool isSecondaryWeaponUpgrade;//this is used to differentiate between secondary weapon unlock and upgrade.
    }



    /// <summary>
    /// Serializable with public fields so that Unity can store and edit MinValue and MaxValue on
    /// the components that hold it.
    /// </summary>
    [System.Serializable]
    public class ValueRangeForRandom{
        public int MinValue;
        public int MaxValue;
    }

}
