/*
 * Builds the PostgreSQL script for the event table and runs it in a single call through the
 * inherited ExecuteSQL.
 */
using System;
using UltraWave_Suite.Database;
using Npgsql;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Event
{
    public partial class EventDataAccess : DataAccess
    {
        private string _sSQL = string.Empty;

        /// <summary>
        /// The script first drops tbl_mast_events and seq_events and then recreates both, so
        /// running it on a populated database discards every stored event. The sequence is created
        /// before the table because event_id defaults to nextval on it.
        /// </summary>
        private string CreateEvent()
        {
            string strSQL = "DROP TABLE IF EXISTS tbl_mast_events;DROP SEQUENCE IF EXISTS seq_events;"; //delete existing object
            // The foreign key needs tbl_mast_nodes to exist already, and ON DELETE CASCADE removes
            // a node's events when that node row is deleted.
            string strTable = @"CREATE SEQUENCE seq_events  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_events OWNER TO postgres;CREATE TABLE tbl_mast_events (  event_id integer NOT NULL DEFAULT nextval('seq_events'::regclass),  node_id integer NOT NULL,  event_date timestamp without time zone NOT NULL,  event_desc character varying(500) NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_event PRIMARY KEY (event_id),  CONSTRAINT fk_eventnode FOREIGN KEY (node_id)      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);ALTER TABLE tbl_mast_events OWNER TO postgres;";
            return strSQL + strTable;
        }

        public bool CreateDatabaseObjects()
        {
            try
            {
                // Keeps the script in _sSQL before running it, so the field holds the last script
                // after the call.
                _sSQL = CreateEvent();
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
