using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using UltraWave_Suite.Database;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
  /// <summary>
  /// Maps SysImage objects to the table named in m_tableName. The cacheList is keyed by the guid
  /// string and holds copies, so callers never share an instance with the cache. Once m_data_sync
  /// is true, filtered Get calls are answered from the cache without touching the database.
  /// </summary>
  class SysImageMapper : PersistenceLayerMapper
  {

    #region --- Constructor --------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="SysImageMapper"/> class.
    /// </summary>
    /// <exception cref="T:System.SystemException">when connection can't established</exception>
    //! Constructor
    public SysImageMapper() : base()
    {
      try
      {
        // Any failure while building DataAccess is logged and rethrown with the original exception
        // kept as inner, so a mapper never exists without a data access object.
        this.m_dataAccess = new DataAccess();
      }
      catch ( Exception exp )
      {
        Log.Instance.LogMsg( "Fail to connect PostGreSQL database.", Log.Level.Error );
        throw new Exception( "Can not connect to specified PostGreSQL Database.", exp );

      }
    }
    #endregion

    #region --- Read entities from the database -------------------------------


    /// <summary>
    /// Loads every row with active=true. Existing cache entries with the same guid are kept, not
    /// overwritten. After the read succeeds, m_data_sync is set, and every later Get(entity, ...)
    /// is served from the cache.
    /// </summary>
    public override List<Object> Get()
    {

      // the local result list
      List<Object> resultValues = new List<Object>();

      // Setup empty IDataReader as null
      IDataReader dataReader = null;

      // data object
      SystemImage.SysImage sysImage = null;

      // increase the lazyness level
      PersistenceFacade.GetInstance.CallDepth++;

      // check the database for the system image entries
      string commandString = string.Format( "Select * from {0} where active=true;", this.m_tableName );

      try
      {
        // Get flat datatable with query from storage / datastorage object
        dataReader = this.m_dataAccess.ExecuteReader( commandString, true );

        // if we have entries build up the associated objects
        while ( dataReader.Read() )
        {
          sysImage = new SystemImage.SysImage( (byte[])dataReader["img_data"] );

          // set id because we have to modify the existing parameters and inside the constructor
          // an new id would be set
          sysImage.ImageID = Convert.ToInt32( dataReader["img_id"].ToString() );
          // The uid column is read back as text and parsed. A row with a null uid would fail here
          // and abort the whole load.
          sysImage.m_guid = new Guid( dataReader["uid"].ToString() );
          sysImage.ImageType = (SystemImage.ImageBusinessLogic.ImageTypes)Convert.ToInt32( dataReader["img_type"].ToString() );

          // we have to add each object to the result list
          resultValues.Add( sysImage );
          // update the cache
          if ( !cacheList.ContainsKey( sysImage.m_guid.ToString() ))
          {
            // A copy is cached, so changes the caller makes to the returned object do not reach
            // the cache.
            cacheList.Add( sysImage.m_guid.ToString(), new SystemImage.SysImage(sysImage));
          }
          
        }
        // close the reader from the data access layer
        dataReader.Close();

        // update the local data sync
        this.m_data_sync = true;

        //! Check the depth
        if ( PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel )
        {
          // CallDepth has already been raised on entry. If it is still below LazynessLevel, deeper
          // loading would be needed, which is rejected here.
          throw new Exception( string.Format( "Get {0} with lazyness level >0 is not implemented.", m_className ) );

        }

        return resultValues;
      }
      catch ( Exception inner )
      {
        Log.Instance.LogMsg( "Error during execution of GetFromStorage: " + inner.ToString(), Log.Level.Error );
        // The inner exception is embedded only as text, so callers receive a plain Exception
        // without an InnerException.
        throw new Exception( "Error during execution of GetFromStorage: " + inner.ToString() );

      }
      finally
      {
        // close the data reader
        if ( dataReader != null )
        {
          // Also runs when Read or the object mapping threw before the Close inside the try.
          dataReader.Close();
        }



        // decrease the lazyness level again => we should not expect any errors during this process
        PersistenceFacade.GetInstance.CallDepth--;
      }
    }


    public override List<Object> Get( Object entity )
    {
      // Same as passing both filter objects as null.
      return this.Get( entity, null, null );
    }

    public override List<Object> Get( Object entity, Object filterObj )
    {
      if (filterObj == null)
      {
        return Get(entity);
      }
      else
      {
        // Only a null filter is accepted. Any other filter value is refused rather than ignored.
        throw new NotImplementedException( "Filter objects not implemented." );
      }
    }

    /// <summary>
    /// Gets the specified entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="filterObj1">The filter object1.</param>
    /// <param name="filterObj2">The filter object2.</param>
    /// <returns>
    /// Resultlist of Object {SysImage}
    /// </returns>
    /// <exception cref="T:System.Exception">if an error occours or the passed object is not the right one.</exception>
    /// <exception cref="T:System.NotImplementedException">if passed filter or order object is not implemented.</exception>
    public override List<Object> Get( Object entity, Object filterObj1, Object filterObj2 )
    {

      // cast our system image object
      SystemImage.SysImage sysImage = entity as SystemImage.SysImage;


      if ( sysImage == null )
      {
        throw new Exception( "Passed entity object is not of SysImage type" );

      }

      // While m_data_sync is false, the cache may hold only part of the table, so the database is
      // queried instead.
      bool fromCache = false;
      if ( this.m_data_sync && sysImage.m_isActive != false )
      {
        // Each set field of the entity narrows the result (logical AND). An entity with an empty
        // guid, a null ImageID and a null ImageType returns every cached image.
        IEnumerable<Object> queriedData = from myCacheItem in this.cacheList.Values
                                          select myCacheItem;


        if ( sysImage.m_guid != Guid.Empty )
        {
          queriedData = from myCacheItem in queriedData
                        where ( (SystemImage.SysImage)myCacheItem ).m_guid == sysImage.m_guid
                        select myCacheItem;
        }
        // ImageID and ImageType are nullable here, and null means "do not filter on this field".
        if ( sysImage.ImageID != null )
        {
          queriedData = from myCacheItem in queriedData
                        where ( (SystemImage.SysImage)myCacheItem ).ImageID == sysImage.ImageID
                        select myCacheItem;
        }

        if ( sysImage.ImageType != null )
        {
          queriedData = from myCacheItem in queriedData
                        where ( (SystemImage.SysImage)myCacheItem ).ImageType == sysImage.ImageType
                        select myCacheItem;
        }

        if ( filterObj2 != null )
        {
          throw new NotImplementedException( "Passed filterObj2 order object type is not implemented." );

        }
        else
        {
          List<Object> resultingQueriedData = new List<object>();

          foreach ( SystemImage.SysImage myOutputSysImage in queriedData)
          {
            // Copies are returned so the cached objects stay unchanged by callers.
            resultingQueriedData.Add( new SystemImage.SysImage(myOutputSysImage));
          }

          fromCache = true;

          return resultingQueriedData;
        }
      }

      // Reached only while m_data_sync is false or inactive images are requested, because the
      // branch above either returns or throws.
      if ( !fromCache )
      {
        return this.GetFromStorage( entity, filterObj1, filterObj2 );

      }

      return null; // we already returned a result list
    }

    /// <summary>
    /// Looks up a single image by guid and adds it to the cache when active. If several rows match, the last
    /// one read is kept. Returns null when no row matches, and the cache is then left untouched.
    /// </summary>
    public override object GetFromStorage( Guid guid )
    {
      // Setup empty IDataReader as null
      IDataReader dataReader = null;
      int resultCount = 0;

      // data object
      SystemImage.SysImage mySystemImage = null;
      bool isActiveRow = true;

      // increase the lazyness level
      PersistenceFacade.GetInstance.CallDepth++;

      // check the database for the system image entries
      string commandString = string.Format( "select * from {0} where uid='{1}';", this.m_tableName, guid );


      try
      {
        // Get flat datatable with query from storage / datastorage object
        dataReader = this.m_dataAccess.ExecuteReader( commandString, true );



        while ( dataReader.Read() )
        {
          // build up the associated objects
          mySystemImage = new SystemImage.SysImage( (byte[])dataReader["img_data"] );
          mySystemImage.m_guid = new Guid( dataReader["uid"].ToString() );
          mySystemImage.ImageID = Convert.ToInt32( dataReader["img_id"].ToString() );
          mySystemImage.ImageType = (SystemImage.ImageBusinessLogic.ImageTypes)Convert.ToInt32( dataReader["img_type"].ToString() );
          isActiveRow = !false.Equals( dataReader["active"] );

        }
        // close the reader from the data access layer
        dataReader.Close();

        //! Check the depth
        if ( PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel )
        {
          throw new Exception( string.Format( "Get {0} with lazyness level > 0 is not implemented.", m_className ) );

        }



      }
      catch ( Exception inner )
      {
        Log.Instance.LogMsg( "Error during execution of GetFromStorage: " + inner.ToString(), Log.Level.Error );

        throw new Exception( "Error during execution of GetFromStorage: " + inner.ToString() );

      } // catch
      finally
      {
        if ( dataReader != null )
        {
          dataReader.Close();

        }

        // decrease the lazyness level again => we should not expect any errors during this process
        PersistenceFacade.GetInstance.CallDepth--;
      }

      if ( resultCount > 1 )
      {
        Log.Instance.LogMsg( string.Format( "Record with GUID {0} was not unique!", mySystemImage.m_guid ), Log.Level.Error );
        throw new Exception( string.Format( "Record with GUID {0} was not unique!", mySystemImage.m_guid ) );
      }

      // only set the cache list
      if (mySystemImage != null && isActiveRow && !this.cacheList.ContainsKey( mySystemImage.m_guid.ToString() ))
      {
        // An entry already cached under this guid is kept, not replaced.
        this.cacheList.Add( mySystemImage.m_guid.ToString(), new SystemImage.SysImage(mySystemImage) );
      }

      return mySystemImage;

    }

    /// <summary>
    /// Builds the WHERE clause from the set fields, and hasFilterBefore chooses between "where" and
    /// "and". Example: ImageID 5, no type, an empty guid and m_isActive null give "select * from
    /// tbl_mast_sysimages where img_id='5' and active=true ".
    /// </summary>
    public List<Object> GetFromStorage( Object entity, Object filterObj1, Object filterObj2 )
    {
      // the local result list
      List<Object> resultValues = new List<Object>();

      // Setup empty IDataReader as null
      IDataReader dataReader = null;
      bool hasFilterBefore = false;

      // increase the lazyness level
      PersistenceFacade.GetInstance.CallDepth++;

      // cast our system image object
      SystemImage.SysImage sysImage = entity as SystemImage.SysImage;

      // store all our data inside a string
      string commandString = string.Format( "select * from {0} ", this.m_tableName );

      if ( sysImage == null )
      {
        throw new Exception( "Passed entity object is not of SysImage type" );

      }

      bool cacheRows = sysImage.m_isActive != false;

      // checking for existing ID
      if ( sysImage.ImageID != null )
      {
        if ( !hasFilterBefore )
        {
          commandString += string.Format( "where " );
        }
        else
        {
          commandString += string.Format( "and " );
        }
        commandString += string.Format( "img_id='{0}' ", sysImage.ImageID );
        hasFilterBefore = true;
      }

      // checking for existing image type
      if ( sysImage.ImageType != null )
      {
        if ( !hasFilterBefore )
        {
          commandString += string.Format( "where " );
        }
        else
        {
          commandString += string.Format( "and " );
        }
        // For an int-based enum, GetHashCode yields the numeric value, which matches the integer
        // stored in img_type.
        commandString += string.Format( "img_type='{0}' ", sysImage.ImageType.GetHashCode() );
        hasFilterBefore = true;
      }

      // checking for existing guid
      if ( sysImage.m_guid != Guid.Empty )
      {
        if ( !hasFilterBefore )
        {
          commandString += string.Format( "where " );
        }
        else
        {
          commandString += string.Format( "and " );
        }
        commandString += string.Format( "uid='{0}' ", sysImage.m_guid );
        hasFilterBefore = true;
      }

      // checking for the active one
      if ( sysImage.m_isActive != null )
      {
        if ( !hasFilterBefore )
        {
          commandString += string.Format( "where " );
        }
        else
        {
          commandString += string.Format( "and " );
        }
        // A bool formats as True or False, which PostgreSQL reads as a boolean literal regardless
        // of case.
        commandString += string.Format( "active={0} ", sysImage.m_isActive );
        hasFilterBefore = true;

      }
      else
      {
        if ( !hasFilterBefore )
        {
          commandString += string.Format( "where " );
        }
        else
        {
          commandString += string.Format( "and " );
        }
        // With no explicit active flag, only active rows are returned. Inactive rows are reachable
        // only by setting m_isActive to false.
        commandString += string.Format( "active=true " );
        hasFilterBefore = true;
      }

      // add filter
      if ( filterObj1 != null )
      {
        throw new NotImplementedException( "Custom filter objects are not implemented." );

      }

      // add order
      if ( filterObj2 != null )
      {
        throw new NotImplementedException( "Custom order objects are not implemented." );

      }

      try
      {
        // Get flat datatable with query from storage / datastorage object
        dataReader = this.m_dataAccess.ExecuteReader( commandString, true );

        // if we have entries build up the associated objects
        while ( dataReader.Read() )
        {
          // build up the associated objects
          sysImage = new SystemImage.SysImage( (byte[])dataReader["img_data"] );
          sysImage.m_guid = new Guid( dataReader["uid"].ToString() );
          sysImage.ImageID = Convert.ToInt32( dataReader["img_id"].ToString() );
          sysImage.ImageType = (SystemImage.ImageBusinessLogic.ImageTypes)Convert.ToInt32( dataReader["img_type"].ToString() );

          // we have to add each object to the result list
          resultValues.Add( sysImage );
          // Update the cache
          if ( cacheRows && !cacheList.ContainsKey( sysImage.m_guid.ToString()))
          {
            cacheList.Add( sysImage.m_guid.ToString(), new SystemImage.SysImage(sysImage));
          }

        }
        // close the reader from the data access layer
        dataReader.Close();

        //! Check the depth
        if ( PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel )
        {
          throw new Exception( string.Format( "Get {0} with lazyness level > 0 is not implemented.", m_className ) );

        }

        return resultValues;
      }
      catch ( Exception inner )
      {
        Log.Instance.LogMsg( "Error during execution of GetFromStorage: " + inner.ToString(), Log.Level.Error );
        throw new Exception( "Error during execution of GetFromStorage: " + inner.ToString() );

      }
      finally
      {
        // close the data reader
        if ( dataReader != null )
        {
          dataReader.Close();
        }

        // decrease the lazyness level again => we should not expect any errors during this process
        PersistenceFacade.GetInstance.CallDepth--;
      }
    }

    #endregion

    #region --- Insert new values into the database --------------------------------

    /// <summary>
    /// Sets the specified object.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <exception cref="T:System.Exception">if error occours or passed object is not of the right type.</exception>
    /// <exception cref="T:System.NotImplementedException">will occour on update functionality (currently not implemented).</exception>
    public override void Set( Object obj )
    {
      // cast our system image object
      SystemImage.SysImage sysImage = obj as SystemImage.SysImage;

      if ( sysImage == null )
      {
        throw new Exception( "Passed object is not of SysImage type" );

      }

      // Setup a string to do the command
      string commandString = null;

      // The object is marked active before the insert, in line with the column default of true.
      sysImage.m_isActive = true;

      // test if we have to update or insert this value
      if ( sysImage.m_guid == System.Guid.Empty )
      {
        // if our guid is not set then we should set the new guid
        sysImage.m_guid = Guid.NewGuid();



        // create the new entry => we have to differ the parameters
        // we are using a different way because we have to get back the newly generated and auto incremented key value
        try
        {
          // Setup empty IDataReader as null
          IDataReader dataReader = null;

          // direct string now
          System.Data.IDbCommand command = this.m_dataAccess.p_Database.GetCommand();
          // img_id is left out so the sequence default assigns it. img_type and img_data go in as
          // parameters, while the new guid is written into the text. The parameter names in the
          // text must match the names given to the parameters below.
          command.CommandText = string.Format( "Insert into {0} (img_type, img_data, uid) values (", this.m_tableName ) +
                                                                       this.m_dataAccess.p_Database.FormatParameterName("img_type") + "," +
                                                                       this.m_dataAccess.p_Database.FormatParameterName("img_data") +
                                                                       String.Format( ", '{0}');", sysImage.m_guid.ToString() );
          command.Connection = this.m_dataAccess.p_Database.GetConnection();
          // The connection is opened here and closed in the inner finally, whether or not the
          // insert succeeds.
          try
          {  // Add all our parameters which are dependent on the different database engines
            this.m_dataAccess.p_Database.OpenConnection();

            IDataParameter param = this.m_dataAccess.p_Database.GetParameter();
            param.ParameterName = this.m_dataAccess.p_Database.FormatParameterName( "img_type" );
            param.Value = sysImage.ImageType.GetHashCode();

            IDataParameter param2 = m_dataAccess.p_Database.GetParameter();
            param2.ParameterName = this.m_dataAccess.p_Database.FormatParameterName( "img_data" );
            param2.Value = sysImage.ImageData;

            command.Parameters.Add( param );
            command.Parameters.Add( param2 );

            dataReader = command.ExecuteReader();

            if ( dataReader.Read() )
            {
              Convert.ToInt32( dataReader[0].ToString() );
            }

            // Close the Data Reader
            dataReader.Close();

          }
          catch ( Exception ex )
          {
            // Nothing was stored, so the object stays new and a later Set inserts again.
            sysImage.m_guid = Guid.Empty;
            throw new Exception( "Error Occured while trying to Save System Image into the Database", ex );
          }
          finally
          {
            // Close the Data Reader
            if ( dataReader != null )
            {
              dataReader.Close();
            }
            m_dataAccess.p_Database.CloseConnection();
          }

          // Update Cache
          // we have to update our entry in our cache list
          SystemImage.SysImage reloadedSystemImage = (SystemImage.SysImage)this.Get( sysImage.m_guid );

          // set new generated value for Image ID
          sysImage.ImageID = reloadedSystemImage.ImageID;

          // The reloaded object carries the database-assigned img_id, so its copy replaces any
          // older cache entry for this guid.
          if ( this.cacheList.ContainsKey( reloadedSystemImage.m_guid.ToString() ) )
          {
            this.cacheList[reloadedSystemImage.m_guid.ToString()] = new SystemImage.SysImage(reloadedSystemImage);
          }
          else
          {
            this.cacheList.Add( reloadedSystemImage.m_guid.ToString(), new SystemImage.SysImage(reloadedSystemImage) );
          }

        } // try
        catch ( Exception ex )
        {
          throw new Exception( string.Format( "Exception during query {0}: {1}", commandString, ex.Message ) );
        } // catch
      } // if ( sysImage.m_guid == Guid.Empty )
      else // Update
      {
        // A non-empty guid marks an existing image, so saving one always throws.
        throw new NotImplementedException( "Update functionality not implemented." );
      }

    }

    #endregion

    #region --- Remove entries from the Database storage ---------------------

    public override void Remove( Object entity, Object filter, bool isRealDelete )
    {
      // Only the unfiltered Remove overload is supported.
      throw new NotImplementedException( "Remove(object, object, bool) functionality not implemented." );
    }

    public override void Remove( Object entity, bool isRealDelete )
    {
      // cast the Entity object into the designated object
      // cast our system image object
      SystemImage.SysImage sysImage = entity as SystemImage.SysImage;

      if ( sysImage == null )
      {
        throw new Exception( "Passed object is not of SysImage type" );

      }

      // Setup a string to do the command
      string commandString = null;

      // True deletes the row. False only sets active=false, which keeps the row but hides it from
      // Get() and from the default filter in GetFromStorage.
      if ( isRealDelete )
      {
        try
        {
          // delete element from the database
          commandString = string.Format( "delete from {0} where uid = '{1}'", this.m_tableName, sysImage.m_guid );
          this.m_dataAccess.ExecuteNonQuery( commandString, true );

          // we should erase the element from our cachelist
          if ( this.cacheList.ContainsKey( sysImage.m_guid.ToString() ) )
          {
            // The entry is dropped in both branches so the cache never returns a deleted or
            // deactivated image.
            this.cacheList.Remove( sysImage.m_guid.ToString() );
          }
        } // try
        catch ( Exception ex )
        {
          throw new Exception( string.Format( "Exception during query {0}: {1}", commandString, ex.Message ) );
        }
      } // if ( isRealDelete )
      else
      {
        // The caller's object is updated too, so it matches the row after the update. Example
        // text: "update tbl_mast_sysimages set active=False where uid='<guid>'".
        sysImage.m_isActive = false;
        try
        {
          // deactivate element in the database
          commandString = string.Format( "update {0} set active={1} where uid='{2}'", this.m_tableName, sysImage.m_isActive, sysImage.m_guid );
          this.m_dataAccess.ExecuteNonQuery( commandString, true );

          // we should erase the element from our cachelist
          if ( this.cacheList.ContainsKey( sysImage.m_guid.ToString() ) )
          {
            this.cacheList.Remove( sysImage.m_guid.ToString() );
          }
        } // try
        catch ( Exception ex )
        {
          throw new Exception( string.Format( "Exception during query {0}: {1}", commandString, ex.Message ) );
        }
      }
    }

    #endregion

    #region --- Database functions ------------------------

    /// <summary>
    /// Recreates the table.
    /// </summary>
    /// <exception cref="T:System.Exception">if table creation or removal fails.</exception>
    public override void RecreateTable()
    {
      // A failed drop is only a warning, because creation below can still succeed, for example
      // when nothing existed yet. A failed create is logged and rethrown.
      try
      {
        this.DropTable();
      } // try
      catch ( Exception exp )
      {
        Log.Instance.LogMsg(exp.Message, Log.Level.Warning );

      }// catch

      try
      {
        this.CreateTable();

      } // try
      catch ( Exception exp )
      {
        Log.Instance.LogMsg( exp.Message, Log.Level.Error );
        throw exp;

      } // catch
    }

    /// <summary>
    /// The sequence is created first because the img_id default calls nextval on it. Both
    /// statements are sent in one command. The OWNER statements use literal names that equal the
    /// current m_sequenceName and m_tableName, so renaming either field requires editing those
    /// literals as well.
    /// </summary>
    public void CreateTable()
    {
      string commandString = null;

      try
      {
        // sequence statement
        commandString = string.Format("CREATE SEQUENCE {0} " +
        "INCREMENT 1 " +
        " MINVALUE 1 " +
        " MAXVALUE 9223372036854775807 " +
        " START 1 " +
        " CACHE 1;" +
        "ALTER TABLE seq_sysimages OWNER TO postgres;", this.m_sequenceName);


        // table statement
        commandString +=
          string.Format("CREATE TABLE {0} " +
          "(img_id integer NOT NULL DEFAULT nextval('{1}'::regclass), " +
          " img_type smallint NOT NULL, " +
          " img_data bytea NOT NULL, " +
          "uid uuid, " +    // guid
          "active boolean DEFAULT true, " +   // is active flag == bool
          " CONSTRAINT pk_sysimages PRIMARY KEY (img_id))" +
          "WITH (OIDS=FALSE);" +
          "ALTER TABLE tbl_mast_sysimages OWNER TO postgres;", this.m_tableName, this.m_sequenceName);

        // execute the create statement
        this.m_dataAccess.ExecuteNonQuery( commandString, true );

      }
      catch ( Exception e )
      {
        throw new Exception( string.Format( "Exception during query {0}: {1}", commandString, e.Message ) );
      }

    }

    /// <summary>
    /// The table is dropped before the sequence, because PostgreSQL will not drop a sequence that a
    /// column default still depends on without CASCADE. IF EXISTS lets this run against a database
    /// where neither object exists.
    /// </summary>
    public void DropTable()
    {
      string commandString = null;
      try
      {
        commandString =  string.Format("DROP TABLE IF EXISTS {0};", this.m_tableName);
        commandString += string.Format("DROP SEQUENCE IF EXISTS {0};", this.m_sequenceName);
        this.m_dataAccess.ExecuteNonQuery(commandString, true);

      }
      catch ( Exception e )
      {
        throw new Exception( string.Format( "Exception during remove of table {0}: {1}", commandString, e.Message ) );
      }

    }
    #endregion


    #region --- members & properts -----------------

    /// <summary>
    /// Gets the name of the CLR class
    /// </summary>
    /// <value>The name of the class.</value>
    //! Class Name Property
    public static string className
    {
      get
      {
        // Static, so the entity name is available without creating a mapper, and therefore without
        // a database connection.
        return m_className;
      }
    }
    #endregion

    #region --- private members ---------------
    /// <summary>
    /// Name of the class
    /// </summary>
    static private string m_className = "SysImage";

    /// <summary>
    /// Database handler
    /// </summary>
    private DataAccess m_dataAccess;

    //! Table name
    private string m_tableName = "tbl_mast_sysimages";
    /// <summary>
    /// Must match the literal sequence name in the OWNER statement of CreateTable.
    /// </summary>
    private string m_sequenceName = "seq_sysimages";

    #endregion


  }

}
