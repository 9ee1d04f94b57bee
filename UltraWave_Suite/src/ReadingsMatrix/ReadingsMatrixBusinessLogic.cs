using System;
using System.Collections.Generic;

namespace UltraWave_Suite.ReadingsMatrix
{
    public class ReadingsMatrixBusinessLogic
    {
        public ReadingsMatrixBusinessLogic()
        {
            
        }

        /// <summary>
        /// Returns lines in node order. A node without a measurement gets one empty line. Otherwise
        /// it gets every line MaximumMeasurementValue yields for that node.
        /// </summary>
        public static List<Model.MatrixLine> GetMatrixLinesWithAlarmLevels(List<Node.MeasurementNode> MeasurementNodeList)
        {
            try
            {
                List<Model.MatrixLine> newMatrixLines = new List<Model.MatrixLine>();

                int numberOfRepeats = 1;

                for (int singleMeasurementNode = 0; singleMeasurementNode < MeasurementNodeList.Count; singleMeasurementNode++)
                {
                    bool measurementNodeIsExtended = MeasurementNodeList[singleMeasurementNode].IsExtended;

                    // Wenn keine Messung für Zeile vorhanden ist, erstelle leere Zeile
                    if(Measurement.MeasurementBusinessLogic.MeasurementAvailable(Convert.ToInt32(MeasurementNodeList[singleMeasurementNode].NodeID)) == false)
                    {
                        Model.MatrixLine singleMatrixLine = new Model.MatrixLine(MeasurementNodeList[singleMeasurementNode]);
                        newMatrixLines.Add(singleMatrixLine);

                    }
                    else
                    {
                        // Wenn nur eine Messpunktsposition vorhanden ist, erstelle 4 Zeilen für die MAX-Messwerte
                        numberOfRepeats = 1;
                        // Reset for each node. The value 4 applies only when the whole list holds
                        // exactly one node.
                        if(MeasurementNodeList.Count == 1){numberOfRepeats = 4;}

                        // Gehe über alle Ergebnisse der Messungen zum jeweiligen Messpunkt
                        foreach (Model.MatrixLine singleMatrixLine in Measurement.MeasurementBusinessLogic.MaximumMeasurementValue(MeasurementNodeList[singleMeasurementNode], MeasurementNodeList[singleMeasurementNode].CategoryDetail.CategorySensor.SensorGroupType, MeasurementNodeList[singleMeasurementNode].CategoryDetail.CategorySensor.SensorGroupID, numberOfRepeats))
                        {                        
                            newMatrixLines.Add(singleMatrixLine);
                        }
                    }
                }

                return newMatrixLines;
            }
            catch (Exception ex)
            {
                // Any failure, including a null list, is rethrown as GARRALIAException carrying
                // only the message plus the class and method names.
                throw new GARRALIAException(ex.Message, "ReadingsMatrixBusinessLogic", "GetMatrixLinesWithAlarmLevels(List<MeasurementNode> MeasurementNodeList)");
            }
        }
    }
}
