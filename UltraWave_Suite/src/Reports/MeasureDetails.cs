/*
 * Holds the details of one measurement for reporting, as a plain mutable record with no behaviour
 * of its own. Each public property reads or writes one private field directly, without validation,
 * conversion or side effects, so any order of sets is allowed. The date and time are stored twice,
 * once as a DateTime and once as separate date and time strings, and nothing here keeps the two in
 * step.
 */
namespace UltraWave_Suite.Reports
{
  /// <summary>
  /// Setters store whatever they are given, null included, so the empty-string defaults below last
  /// only until a caller assigns null.
  /// </summary>
  public class MeasureDetails
  {
    /// <summary>
    /// Has no initializer, so it reads as DateTime.MinValue until MeasurementDateTime is set.
    /// </summary>
    private System.DateTime _MesDateTime;
    /// <summary>
    /// String fields start as empty strings, so reading a property that was never set returns ""
    /// rather than null.
    /// </summary>
    private string _CategoryPath = string.Empty;
    private string _CategoryAlarmLevel = string.Empty;
    private string _AlarmLevel = string.Empty;
    private string _MesDate = string.Empty;
    private string _MesTime = string.Empty;
    private string _MesPrimeUnit = string.Empty;
    private string _MesSecondUnit = string.Empty;
    private string _MesThirdUnit = string.Empty;
    private string _MesFourthUnit = string.Empty;
    private string _GreaseQtyUnit = string.Empty;
    /// <summary>
    /// Measured values are kept as text, so no parsing, rounding or number formatting happens in
    /// this class; a value reads back exactly as the caller stored it.
    /// </summary>
    private string _PrimeValue = string.Empty;
    private string _SecondValue = string.Empty;
    private string _ThirdValue = string.Empty;
    private string _FourthValue = string.Empty;
    private string _GreaseQtyValue = string.Empty;
    private string _NbGreaseShotValue = string.Empty;
    /// <summary>
    /// This is the only string field with a non-empty default, so a record whose Group is never set
    /// reports "Basic".
    /// </summary>
    private string _Group = "Basic";
    private string _SensorName = string.Empty;
    private string _SensorSerial = string.Empty;
    private string _InstSerial = string.Empty;

    public string CategoryPath
    {
      get
      {
        return this._CategoryPath;
      }
      set
      {
        this._CategoryPath = value;
      }
    }

    public string CategoryAlarmLevel
    {
      get
      {
        return this._CategoryAlarmLevel;
      }
      set
      {
        this._CategoryAlarmLevel = value;
      }
    }

    public string AlarmLevel
    {
      get
      {
        return this._AlarmLevel;
      }
      set
      {
        this._AlarmLevel = value;
      }
    }

    /// <summary>
    /// Independent of MeasureDate and MeasureTime: setting this does not update those strings, and
    /// setting them does not change this value.
    /// </summary>
    public System.DateTime MeasurementDateTime
    {
      get
      {
        return this._MesDateTime;
      }
      set
      {
        this._MesDateTime = value;
      }
    }

    public string MeasureDate
    {
      get
      {
        return this._MesDate;
      }
      set
      {
        this._MesDate = value;
      }
    }

    public string MeasureTime
    {
      get
      {
        return this._MesTime;
      }
      set
      {
        this._MesTime = value;
      }
    }

    /// <summary>
    /// Nothing in this class links a unit property to a value property; callers decide which unit
    /// describes which value.
    /// </summary>
    public string MeasurementPrimeUnit
    {
      get
      {
        return this._MesPrimeUnit;
      }
      set
      {
        this._MesPrimeUnit = value;
      }
    }

    public string MeasurementSecondUnit
    {
      get
      {
        return this._MesSecondUnit;
      }
      set
      {
        this._MesSecondUnit = value;
      }
    }

    public string MeasurementThirdUnit
    {
      get
      {
        return this._MesThirdUnit;
      }
      set
      {
        this._MesThirdUnit = value;
      }
    }

    public string MeasurementFourthUnit
    {
      get
      {
        return this._MesFourthUnit;
      }
      set
      {
        this._MesFourthUnit = value;
      }
    }

    public string MeasurementGreaseQtyUnit
    {
      get
      {
        return this._GreaseQtyUnit;
      }
      set
      {
        this._GreaseQtyUnit = value;
      }
    }

    public string PrimeValue
    {
      get
      {
        return this._PrimeValue;
      }
      set
      {
        this._PrimeValue = value;
      }
    }

    public string SecondValue
    {
      get
      {
        return this._SecondValue;
      }
      set
      {
        this._SecondValue = value;
      }
    }

    public string ThirdValue
    {
      get
      {
        return this._ThirdValue;
      }
      set
      {
        this._ThirdValue = value;
      }
    }

    public string FourthValue
    {
      get
      {
        return this._FourthValue;
      }
      set
      {
        this._FourthValue = value;
      }
    }

    public string GreaseQtyValue
    {
      get
      {
        return this._GreaseQtyValue;
      }
      set
      {
        this._GreaseQtyValue = value;
      }
    }

    public string NbGreaseShotValue
    {
      get
      {
        return this._NbGreaseShotValue;
      }
      set
      {
        this._NbGreaseShotValue = value;
      }
    }

    /// <summary>
    /// Any assigned value, null included, replaces the "Basic" default.
    /// </summary>
    public string Group
    {
      get
      {
        return this._Group;
      }
      set
      {
        this._Group = value;
      }
    }

    public string SensorName
    {
      get
      {
        return this._SensorName;
      }
      set
      {
        this._SensorName = value;
      }
    }

    /// <summary>
    /// Kept apart from the instrument serial held in _InstSerial, so sensor and instrument serials
    /// can differ in the same record.
    /// </summary>
    public string SensorSerial
    {
      get
      {
        return this._SensorSerial;
      }
      set
      {
        this._SensorSerial = value;
      }
    }

    /// <summary>
    /// Reads and writes _InstSerial, the instrument's serial number, under the public name
    /// GARRALIA270Serial.
    /// </summary>
    public string GARRALIA270Serial
    {
      get
      {
        return this._InstSerial;
      }
      set
      {
        this._InstSerial = value;
      }
    }
  }
}
