using System;
using System.Collections;
using System.Collections.Generic;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Views.Alarm;
using UltraWave_Suite.Views.Node;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Node
{
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The tree view entry of the category, or a view built from the node when the loaded tree
        /// does not hold it.
        /// </summary>
        public static NodeBaseView GetNodeView(MeasurementNode Category)
        {
            return (TreeNodes[Category.NodeID] as NodeBaseView) ?? new NodeDataAccess().GetCategoryView(Category);
        }

        /// <summary>
        /// The attached alarm on which the newest reading of the category reaches the highest
        /// level; an alarm without modes when the category has no alarm.
        /// </summary>
        public static Alarm.Alarm GetMostPriorAlarm(CategoryView Category)
        {
            return new AlarmBusinessLogic().RetrieveMostPriorAlarm(Convert.ToInt32(Category.NodeID));
        }

        /// <summary>
        /// Categories of the loaded tree with a measuring interval whose next measurement falls
        /// before the end of the period, overdue ones included. A category never measured is due
        /// at once and has no dates.
        /// </summary>
        public static List<ToDoListView> RetrieveToDoList(ToDOPeriods Period)
        {
            DateTime Today = DateTime.Today;
            DateTime WeekStart = Today.AddDays(-(((int)Today.DayOfWeek - (int)BLShared.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            DateTime MonthStart = new DateTime(Today.Year, Today.Month, 1);
            DateTime PeriodEnd;
            switch (Period)
            {
                case ToDOPeriods.Current_Week: PeriodEnd = WeekStart.AddDays(7); break;
                case ToDOPeriods.Next_Week: PeriodEnd = WeekStart.AddDays(14); break;
                case ToDOPeriods.Current_Month: PeriodEnd = MonthStart.AddMonths(1); break;
                default: PeriodEnd = MonthStart.AddMonths(2); break;
            }

            List<ToDoListView> ToDoList = new List<ToDoListView>();
            foreach (CategoryView View in CategoryViews)
            {
                if (View.IntervelType == CategoryIntervels.None || View.CategoryIntervel == null || View.CategorySensor == null)
                    continue;

                DateTime Last = new MeasurementBusinessLogic(Convert.ToInt32(View.NodeID), View.CategorySensor.SensorGroupType).RetrieveLastMeasurementDateTime();
                string Next = Last == DateTime.MinValue ? string.Empty : GetNextMeasurementDate(Last, View.IntervelType, View.CategoryIntervel);
                if (Next == string.Empty || DateTime.Parse(Next, BLShared.CurrentCulture) < PeriodEnd)
                {
                    ToDoListView Item = new ToDoListView();
                    Item.CategoryID = View.NodeID;
                    Item.CategoryPath = RetrieveFullPath(Convert.ToInt32(View.NodeID), true);
                    Item.LastDate = Last == DateTime.MinValue ? string.Empty : string.Format(BLShared.CurrentCulture, "{0:g}", Last);
                    Item.NextDate = Next;
                    ToDoList.Add(Item);
                }
            }
            return ToDoList;
        }

        /// <summary>
        /// For each category id, how often its readings fired each mode and level of each attached
        /// alarm, keyed by the id as given.
        /// </summary>
        public Hashtable GetAlarmLevelCount(List<string> NodeIDs)
        {
            Hashtable Counts = new Hashtable();
            AlarmBusinessLogic AlarmManager = new AlarmBusinessLogic();
            foreach (string NodeID in NodeIDs)
            {
                MeasurementNode Category = RetrieveCategory(Convert.ToInt32(NodeID));
                Counts[NodeID] = Category == null ? new List<AlarmModeCountView>() : AlarmManager.RetrieveAlarmModeCounts(Category);
            }
            return Counts;
        }
    }
}
