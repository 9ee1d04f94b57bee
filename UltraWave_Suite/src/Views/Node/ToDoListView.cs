/*
 * Holds a to-do row: a category ID and path plus the last and next dates.
 */
using System;
using UltraWave_Suite.Base_Classes;


namespace UltraWave_Suite.Views.Node
{	
    public class ToDoListView
    {
        private System.Nullable<int> _CategoryID;

        public ToDoListView()
        {
        }

        public System.Nullable<int> CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _CategoryPath = string.Empty;

        public string CategoryPath
        {
            get { return _CategoryPath; }
            set { _CategoryPath = value; }
        }

        /// <summary>
        /// Both dates are plain strings that start empty, so nothing here parses or orders them.
        /// </summary>
        private string _LastDate = string.Empty;

        public string LastDate
        {
            get { return _LastDate; }
            set { _LastDate = value; }
        }

        private string _NextDate = string.Empty;

        public string NextDate
        {
            get { return _NextDate; }
            set { _NextDate = value; }
        }


    }
}
