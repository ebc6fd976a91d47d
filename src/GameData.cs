/*
 * Serializable snapshot of a game in progress: time, camera position, mode and difficulty, plus
 * the state of each world object, grouped by kind into small nested records. Every object property
 * creates its backing field on first read when it is null, and fills arrays with fixed counts of
 * fresh records, so callers can write into elements without null checks. Setters store whatever
 * they are given, so a loaded array replaces the default one whatever its length.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GameData
{
    /// <summary>
    /// Shared record for objects that can only break and be repaired; modules, capsules, the lab
    /// terminal and the powerplant all use it.
    /// </summary>
    [Serializable]
    public class SimpleObject_C
    {
        public bool     isBroken;
        public bool     isRepairing;

        /// <summary>
        /// Repair start and end keep whatever was last written; nothing here clears them when
        /// isRepairing goes false.
        /// </summary>
        public float    repairStartTime;
        public float    repairEndTime;
        public float    symmetryLevel;
    }

    [Serializable]
    public class GraveObject_C
    {
        public bool     isPresent;
        public string   name;
    }

    /// <summary>
    /// Same repair fields as SimpleObject_C, plus heatLevelInSection.
    /// </summary>
    [Serializable]
    public class Heater_C
    {
        public bool     isBroken;
        public bool     isRepairing;

        public float    repairStartTime;
        public float    repairEndTime;
        public float    heatLevelInSection;

        public float    symmetryLevel;
    }

    /// <summary>
    /// Shared by the wood, food and electro containers; adds upgrade timing, a level and an integer
    /// resource count to the repair fields.
    /// </summary>
    [Serializable]
    public class Container_C
    {
        public bool     isBroken;
        public bool     isRepairing;
        public bool     isUpgrading;

        public float    repairStartTime;
        public float    repairEndTime;
        public float    upgradeStartTime;
        public float    upgradeEndTime;

        public int      currentLevel;
        public int      resourcesCount;

        public float    symmetryLevel;
    }

    /// <summary>
    /// Unlike Container_C, this has no broken or repair state, and its resourcesCount is a float,
    /// not an int.
    /// </summary>
    [Serializable]
    public class Battery_C
    {
        public bool     isUpgrading;
        
        public float    upgradeStartTime;
        public float    upgradeEndTime;

        public int      currentLevel;

        public float    resourcesCount;

        public bool     isUnlocked;
    }

    [Serializable]
    public class PowerplantCurtain_C
    {
        public bool     isUp;
    }


    [Serializable]
    public class WeatherStation_C
    {
        public bool     isBroken,
                        isRepairing,
                        isUpgrading;

        public float    repairStartTime,
                        repairEndTime,
                        upgradeStartTime,
                        upgradeEndTime;

        public int      currentLevel;
        /// <summary>
        /// Not created by this class, so it is null on a new WeatherStation_C, including one made
        /// by the WeatherStation getter, until a list is assigned.
        /// </summary>
        public List<Weather> forecast;

        public float    symmetryLevel;
    }

    [Serializable]
    public class Monolith_C
    {
        public float    risePercent;
        public bool     coverVisible;
        public bool     lightActive;
        public bool     eyeVisible;
    }


    /// <summary>
    /// Used for both trees and wastes, one record per instance.
    /// </summary>
    [Serializable]
    public class Resources_C
    {
        public int      count;
    }


    /// <summary>
    /// Plain public fields, unlike the object state below, which sits behind lazily filled
    /// properties.
    /// </summary>
    public float gameTime;
    public float camPosX;

    public bool  shipReady;
    public bool  survivalMode;

    public Difficulty.Level difficulty;


    /// <summary>
    /// Backing fields stay null until the matching property is read or set; nothing else here fills
    /// them.
    /// </summary>
    private SimpleObject_C[] m_Module;

    private GraveObject_C[] m_Grave;

    private SimpleObject_C[] m_Capsule;

    private SimpleObject_C  m_LabTerminal;

    private SimpleObject_C  m_Powerplant;
    private PowerplantCurtain_C m_PowerplantCurtain;

    private Heater_C[] m_Heater;

    private Container_C m_WoodContainer;
    private Container_C m_FoodContainer;
    private Container_C m_ElectroContainer;
    private Battery_C   m_BatteryContainer;
    

    private Resources_C[] m_Tree;
    private Resources_C[] m_Wastes;

    private WeatherStation_C m_WeatherStation;

    private Monolith_C m_Monolith;

    
    
    
    /// <summary>
    /// Three modules by default, each a fresh SimpleObject_C. A non-null array set from outside is
    /// returned as is, so after loading an array of two, index 2 is out of range.
    /// </summary>
    public SimpleObject_C[] Module { get {
            if (m_Module == null)
            {
                m_Module = new SimpleObject_C[3];
                for (int i = 0; i < m_Module.Length; i++)
                {
                    m_Module[i] = new SimpleObject_C();
                }
            };
            return m_Module; } set { m_Module = value; } }

    /// <summary>
    /// Five graves by default, each with isPresent false and a null name until set.
    /// </summary>
    public GraveObject_C[] Grave { get {
            if (m_Grave == null)
            {
                m_Grave = new GraveObject_C[5];
                for (int i = 0; i < m_Grave.Length; i++)
                {
                    m_Grave[i] = new GraveObject_C();
                }
            };
            return m_Grave; } set { m_Grave = value; } }

    /// <summary>
    /// Two capsules by default.
    /// </summary>
    public SimpleObject_C[] Capsule { get {
            if (m_Capsule == null)
            {
                m_Capsule = new SimpleObject_C[2];
                for (int i = 0; i < m_Capsule.Length; i++)
                {
                    m_Capsule[i] = new SimpleObject_C();
                }
            };
            return m_Capsule; } set { m_Capsule = value; } }


    /// <summary>
    /// Single records are created on first read; setting null makes the next read create a fresh
    /// default record.
    /// </summary>
    public SimpleObject_C LabTerminal { get {
            if (m_LabTerminal == null)
            {
                m_LabTerminal = new SimpleObject_C();
            }
            return m_LabTerminal; } set { m_LabTerminal = value; } }

    public SimpleObject_C Powerplant { get {
            if (m_Powerplant == null)
            {
                m_Powerplant = new SimpleObject_C();
            }
            return m_Powerplant; } set { m_Powerplant = value; } }

    public PowerplantCurtain_C PowerplantCurtain { get {
            if (m_PowerplantCurtain == null)
            {
                m_PowerplantCurtain = new PowerplantCurtain_C();
            }
            return m_PowerplantCurtain; } set { m_PowerplantCurtain = value; } }

    /// <summary>
    /// Four heaters by default.
    /// </summary>
    public Heater_C[] Heater { get {
            if (m_Heater == null)
            {
                m_Heater = new Heater_C[4];
                for (int i = 0; i < m_Heater.Length; i++)
                {
                    m_Heater[i] = new Heater_C();
                }
            };
            return m_Heater; } set { m_Heater = value; } }

    public Container_C WoodContainer { get {
            if (m_WoodContainer == null)
            {
                m_WoodContainer = new Container_C();
            }
            return m_WoodContainer; } set { m_WoodContainer = value; } }

    public Container_C FoodContainer { get {
            if (m_FoodContainer == null)
            {
                m_FoodContainer = new Container_C();
            }
            return m_FoodContainer; } set { m_FoodContainer = value; } }

    public Container_C ElectroContainer { get {
            if (m_ElectroContainer == null)
            {
                m_ElectroContainer = new Container_C();
            }
            return m_ElectroContainer; } set { m_ElectroContainer = value; } }

    public Battery_C BatteryContainer { get {
            if (m_BatteryContainer == null)
            {
                m_BatteryContainer = new Battery_C();
            }
            return m_BatteryContainer; } set { m_BatteryContainer = value; } }


    /// <summary>
    /// Seven tree records by default, each starting at a count of 0.
    /// </summary>
    public Resources_C[] Tree { get {
            if (m_Tree == null)
            {
                m_Tree = new Resources_C[7];
                for (int i = 0; i < m_Tree.Length; i++)
                {
                    m_Tree[i] = new Resources_C();
                }
            };
            return m_Tree; } set { m_Tree = value; } }

    /// <summary>
    /// Four waste records by default, each starting at a count of 0.
    /// </summary>
    public Resources_C[] Wastes { get {
            if (m_Wastes == null)
            {
                m_Wastes = new Resources_C[4];
                for (int i = 0; i < m_Wastes.Length; i++)
                {
                    m_Wastes[i] = new Resources_C();
                }
            };
            return m_Wastes; } set { m_Wastes = value; } }

    public WeatherStation_C WeatherStation { get {
            if (m_WeatherStation == null)
            {
                m_WeatherStation = new WeatherStation_C();
            }
            return m_WeatherStation; } set { m_WeatherStation = value; } }

    public Monolith_C Monolith { get {
            if (m_Monolith == null)
            {
                m_Monolith = new Monolith_C();
            }
            return m_Monolith; } set { m_Monolith = value; } }
}
