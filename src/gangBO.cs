/*
 * Holds one gang's account record as private fields behind get/set properties. It covers identity
 * (id, name, imei, email, password, session id), resources with current and maximum values,
 * regeneration counters and intervals, request timestamps, and a boolean fetch flag beside many of
 * the values. The properties do no computation. The only logic is in the setters of GangId,
 * AppType, the three counters, the three current values and MaxStamina: they store the value
 * first, then throw and catch an exception when it is negative, so the negative value stays and
 * callers never see an error. A value and its fetch flag are set independently.
 */
using UnityEngine;
using System;

/// <summary>
/// BO class for tab player-table,its get ans setter methods.
/// </summary>
public class gangBO {    
    #region ##### -- <<gangInfo_TABLE>> - ##### 
    
        /// <summary>
        /// Stored as a long. The GangId setter keeps negative ids as given.
        /// </summary>
        private long gangId;   
        private string _name;
        private string _imei;
        private string email;
        private string password;
        /// <summary>
        /// Cash is a double, while energy, health, stamina and gold are ints.
        /// </summary>
        private double cashInHand;
        /// <summary>
        /// Current values are not tied to their maximum counterparts. For example, CurrentEnergy 50
        /// with MaxEnergy 30 is stored as given, with no clamping.
        /// </summary>
        private int currentEnergy;
        private int currentHealth;
        private int currentStamina;
        private int maxEnergy;
        private int maxHealth;
        private int maxStamina;    
        private int golds;
        /// <summary>
        /// Holds default(DateTime) until set, since no initializer assigns it.
        /// </summary>
        private DateTime lastRequestedTime;
    
        /// <summary>
        /// Set only through BuildType and AppType; only the AppType setter runs the sign check.
        /// </summary>
        private int buildType;
        private int appType;
    
        
        //Flag variable for fetch
        private bool fetch_cashInHand;         
        /// <summary>
        /// Every fetch flag starts false as an unassigned bool. Setting a flag changes no value,
        /// and setting a value changes no flag.
        /// </summary>
        private bool fetch_currentEnergy;
        private bool fetch_currentHealth;
        private bool fetch_currentStamina;
        private bool fetch_maxEnergy;
        private bool fetch_maxHealth;
        private bool fetch_maxStamina;
        private bool fetch_healthCounter;
        private bool fetch_energyCounter;
        private bool fetch_staminaCounter;
        private bool _Fetch_healthInterval;
        private bool _Fetch_staminaInterval;
        private bool _Fetch_energyInterval;
    
        /// <summary>
        /// The counters are doubles while the intervals are ints. Nothing in this class relates a
        /// counter to its interval or to its timestamp.
        /// </summary>
        private double healthCounter;
        private double energyCounter;
        private double staminaCounter;
    
        private int _healthInterval;
        private int _staminaInterval;
        private int _energyInterval;
    
        private bool fetch_name;
        private bool fetch_gangId;
        /// <summary>
        /// Exposed through the getByemail property.
        /// </summary>
        private bool getByEamil;
        private bool fetch_email;
        private bool fetch_password;
    
        /// <summary>
        /// Per-resource timestamps, kept apart from lastRequestedTime and without fetch flags of
        /// their own.
        /// </summary>
        private DateTime last_requestedtime_energy;
        private DateTime last_requestedtime_stamina;
        private DateTime last_requestedtime_health;
        private bool fetch_lastRequestedTime;
        private bool fetch_appType;
        private bool fetch_buildType;
    
        private long _killPoints;
        private bool fetch_killPoints;
        /// <summary>
        /// A per-object value, independent of the static ServerConstants.SessionID that is sent in
        /// request headers.
        /// </summary>
        private string sessionid;
    
        /// <summary>
        /// Exposed through the gold property, with Fetch_gold as its flag.
        /// </summary>
        private int _gold;
        private bool fetch_gold;
    
        private int _experiencePoints;
        private bool fetch_experiencePoints;
        /// <summary>
        /// Lookup flags exposed as getByImei and getByemail. Nothing here stops both from being
        /// true at once.
        /// </summary>
        private bool _getByImei;
        private bool _isLevelup;
    #endregion <<REGION>>


    #region ##### -- Properties - ##### 


    /// <summary>
    /// No length or character check happens here; ServerConstants.ValidateGangName is a separate
    /// call.
    /// </summary>
    public string name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }
    public string imei
    {
        get
        {
            return _imei;
        }
        set
        {
            _imei = value;
        }
    }
    #region Property Setters and Getters For "fetch_" flags.

    /// <summary>
    /// This is used to indentify that wheter the cashInHand field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_cashInHand
    {
        get { return fetch_cashInHand; }
        set { fetch_cashInHand = value; }
    }           

    /// <summary>
    /// This is used to indentify that wheter the currentEnergy field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_currentEnergy
    {
        get { return fetch_currentEnergy; }
        set { fetch_currentEnergy = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the currentHealth field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_currentHealth
    {
        get { return fetch_currentHealth; }
        set { fetch_currentHealth = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the currentStamina field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_currentStamina
    {
        get { return fetch_currentStamina; }
        set { fetch_currentStamina = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the maxEnergy field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_maxEnergy
    {
        get { return fetch_maxEnergy; }
        set { fetch_maxEnergy = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the maxHealth field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_maxHealth
    {
        get { return fetch_maxHealth; }
        set { fetch_maxHealth = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the maxStamina field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_maxStamina
    {
        get { return fetch_maxStamina; }
        set { fetch_maxStamina = value; }
    }

    /// <summary>
    /// The counter and interval flags below follow the same pattern: plain toggles with no effect
    /// on the values they sit beside.
    /// </summary>
    public bool Fetch_healthCounter
    {
        get { return fetch_healthCounter; }
        set { fetch_healthCounter = value; }
    }

    public bool Fetch_energyCounter
    {
        get { return fetch_energyCounter; }
        set { fetch_energyCounter = value; }
    }

    public bool Fetch_staminaCounter
    {
        get { return fetch_staminaCounter; }
        set { fetch_staminaCounter = value; }
    }
    public bool Fetch_healthInterval
    {
        get { return _Fetch_healthInterval; }
        set { _Fetch_healthInterval = value; }
    }
    public bool Fetch_staminaInterval
    {
        get { return _Fetch_staminaInterval; }
        set { _Fetch_staminaInterval = value; }
    }
    public bool Fetch_energyInterval
    {
        get { return _Fetch_energyInterval; }
        set { _Fetch_energyInterval = value; }
    }

    #endregion Property Setters and Getters For "fetch_" flags.

    /// <summary>
    /// Like the other checked setters, this one stores the value before the sign test and catches
    /// the exception it throws for a negative value. Setting -5 leaves HealthCounter at -5, and the
    /// caller sees no error.
    /// </summary>
    public double HealthCounter
    {
        get
        {
            return healthCounter;
        }

        set
        {
            try
            {
                healthCounter = value;
                if (healthCounter < 0)
                {
                    throw new Exception("healthCounter missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Same store-then-check pattern: a negative energy counter is kept.
    /// </summary>
    public double EnergyCounter
    {
        get
        {
            return energyCounter;
        }

        set
        {
            try
            {
                energyCounter = value;
                if (energyCounter < 0)
                {
                    throw new Exception("energyCounter missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Same store-then-check pattern: a negative stamina counter is kept.
    /// </summary>
    public double StaminaCounter
    {
        get
        {
            return staminaCounter;
        }

        set
        {
            try
            {
                staminaCounter = value;
                if (staminaCounter < 0)
                {
                    throw new Exception("staminaCounter missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Same store-then-check pattern: a value such as -1 is stored and returned by the getter.
    /// </summary>
    public int CurrentEnergy
    {
        get
        {
            return currentEnergy;
        }

        set
        {
            try
            {
                currentEnergy = value;
                if (currentEnergy < 0)
                {
                    throw new Exception("currentEnergy missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// The attribute only annotates the property for tools that read it. The backing field still
    /// starts at 0, because no initializer sets it to -1.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute(-1)]
    public int CurrentHealth
    {
        get
        {
            return currentHealth;
        }

        set
        {
            try
            {
                currentHealth = value;
                if (currentHealth < 0)
                {
                    throw new Exception("currentHealth missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Same store-then-check pattern as CurrentEnergy.
    /// </summary>
    public int CurrentStamina
    {
        get
        {
            return currentStamina;
        }

        set
        {
            try
            {
                currentStamina = value;
                if (currentStamina < 0)
                {
                    throw new Exception("currentStamina missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// No sign check here, unlike MaxStamina, so any int is stored.
    /// </summary>
    public int MaxEnergy
    {
        get
        {
            return maxEnergy;
        }

        set
        {
            maxEnergy = value;
        }
    }

    /// <summary>
    /// No sign check here either; only MaxStamina among the maximums has one.
    /// </summary>
    public int MaxHealth
    {
        get
        {
            return maxHealth;
        }

        set
        {
            maxHealth = value;
        }
    }

    /// <summary>
    /// The only maximum with the store-then-check pattern; a negative value is still kept.
    /// </summary>
    public int MaxStamina
    {
        get
        {
            return maxStamina;
        }

        set
        {
            try
            {
                maxStamina = value;
                if (maxStamina < 0)
                {
                    throw new Exception("maxStamina missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }


    /// <summary>
    /// Gets or sets the healthInterval.
    /// </summary>
    /// <value>
    /// The healthInterval.
    /// </value>
    public int healthInterval
    {
        // The interval properties store any int, including 0 or a negative, with no check.
        get
        {
            return _healthInterval;
        }

        set
        {
            _healthInterval = value;
        }
    }

    /// <summary>
    /// Gets or sets the staminaInterval.
    /// </summary>
    /// <value>
    /// The staminaInterval.
    /// </value>
    public int staminaInterval
    {
        get
        {
            return _staminaInterval;
        }

        set
        {
            _staminaInterval = value;
        }
    }

    /// <summary>
    /// Gets or sets the energyInterval.
    /// </summary>
    /// <value>
    /// The energyInterval.
    /// </value>
    public int energyInterval
    {
        get
        {
            return _energyInterval;
        }

        set
        {
            _energyInterval = value;
        }
    }
    #region Property Setters and Getters For "fetch_" flags.



    /// <summary>
    /// Plain flags for name and gangId, unrelated to whether those values are set.
    /// </summary>
    public bool Fetch_name
    {
        get { return fetch_name; }
        set { fetch_name = value; }
    }

    public bool Fetch_gangId
    {
        get { return fetch_gangId; }
        set { fetch_gangId = value; }
    }


    #endregion Property Setters and Getters For "fetch_" flags.
    /// <summary>
    /// Negative ids pass through: the sign test only throws into its own catch.
    /// </summary>
    public long GangId
    {
        get
        {
            return gangId;
        }

        set
        {
            try
            {
                gangId = value;
                if (gangId < 0)
                {
                    throw new Exception("gangId missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    public int AppType
    {
        get
        {
            return appType;
        }

        // Checks the sign like GangId, while BuildType below has no check at all.
        set
        {
            try
            {
                appType = value;
                if (appType < 0)
                {
                    throw new Exception("appType missing...");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    #region Properties Setters and Getters For "fetch_" flags.
    
    /// <summary>
    /// This is used to indentify whether the email based data needs to be fetched or not.
    /// </summary>
    public bool getByemail
    {
        get { return getByEamil; }
        set { getByEamil = value; }
    }
    #endregion Property Setters and Getters For "fetch_" flags.
    /// <summary>
    /// Plain flags for email and password, set independently of the values.
    /// </summary>
    public bool Fetch_email
    {
        get { return fetch_email; }
        set { fetch_email = value; }
    }

    public bool Fetch_password
    {
        get { return fetch_password; }
        set { fetch_password = value; }
    }

    public string Email
    {
        get
        {
            return email;
        }

        set
        {
            email = value;
        }
    }

    /// <summary>
    /// Stores and returns the password string exactly as given.
    /// </summary>
    public string Passwrod
    {
        get
        {
            return password;
        }

        set
        {
            password = value;
        }
    }

    /// <summary>
    /// General timestamp, kept apart from the three per-resource timestamps below.
    /// </summary>
    public DateTime LastRequestedTime
    {
        get
        {
            return lastRequestedTime;
        }

        set
        {
            lastRequestedTime = value;
        }
    }

    /// <summary>
    /// Per-resource timestamps with plain accessors and no validation.
    /// </summary>
    public DateTime Last_requestedtime_energy
    {
        get
        {
            return last_requestedtime_energy;
        }

        set
        {
            last_requestedtime_energy = value;
        }
    }

    public DateTime Last_requestedtime_stamina
    {
        get
        {
            return last_requestedtime_stamina;
        }

        set
        {
            last_requestedtime_stamina = value;
        }
    }

    public DateTime Last_requestedtime_health
    {
        get
        {
            return last_requestedtime_health;
        }

        set
        {
            last_requestedtime_health = value;
        }
    }

    /// <summary>
    /// This is used to indentify that wheter the lastRequestedTime field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_lastRequestedTime
    {
        // Flags for lastRequestedTime, appType and buildType, independent of those values.
        get { return fetch_lastRequestedTime; }
        set { fetch_lastRequestedTime = value; }
    }
    /// <summary>
    /// This is used to indentify that wheter the appType field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_appType
    {
        get { return fetch_appType; }
        set { fetch_appType = value; }
    }

    /// <summary>
    /// This is used to indentify that wheter the buildType field has to be fetched from table or not.
    /// </summary>
    public bool Fetch_buildType
    {
        get { return fetch_buildType; }
        set { fetch_buildType = value; }
    }

    /// <summary>
    /// Accepts any int.
    /// </summary>
    public int BuildType
    {
        get
        {
            return buildType;
        }

        set
        {
            buildType = value;
        }
    }

    /// <summary>
    /// No sign check, unlike the current resource values above.
    /// </summary>
    public double CashInHand
    {
        get
        {
            return cashInHand;
        }

        set
        {
            cashInHand = value;
        }
    }
    /// <summary>
    /// A long, like GangId, with no check.
    /// </summary>
    public long killPoints
    {
        get
        {
            return _killPoints;
        }

        set
        {
            _killPoints = value;
        }
    }
    public bool Fetch_killPoints
    {
        get { return fetch_killPoints; }
        set { fetch_killPoints = value; }
    }
    /// <summary>
    /// Assigning this does not change ServerConstants.SessionID.
    /// </summary>
    public string Sessionid
    {
        get
        {
            return sessionid;
        }

        set
        {
            sessionid = value;
        }
    }
    /// <summary>
    /// Backed by _gold, with no check.
    /// </summary>
    public int gold
    {
        get
        {
            return _gold;
        }

        set
        {
            _gold = value;
        }
    }
    public bool Fetch_gold
    {
        get { return fetch_gold; }
        set { fetch_gold = value; }
    }

    /// <summary>
    /// Plain int with no bounds; nothing here derives isLevelup from it.
    /// </summary>
    public int experiencePoints
    {
        get
        {
            return _experiencePoints;
        }
        set
        {
            _experiencePoints = value;
        }
    }
    public bool Fetch_experiencePoints
    {
        get { return fetch_experiencePoints; }
        set { fetch_experiencePoints = value; }
    }

    /// <summary>
    /// Independent of getByemail; both flags can be set together.
    /// </summary>
    public bool getByImei
    {
        get { return _getByImei; }
        set { _getByImei = value; }
    }

    /// <summary>
    /// A plain flag that nothing in this class sets.
    /// </summary>
    public bool isLevelup
    {
        get { return _isLevelup; }
        set { _isLevelup = value; }
    }
    #endregion PROPERTIES
}
