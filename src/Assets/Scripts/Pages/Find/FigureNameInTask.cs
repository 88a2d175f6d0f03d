/*
 * Finds the name of the object that has a given shape in a given task. The caller assigns
 * NumberAndShapeTask, then reads FigureName. That lookup goes through a fixed table of eleven
 * tasks, each listing three shape/object pairs. The task number and shape stored by the setter are
 * the only state shared with the getter.
 */
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Assets.Scripts.Pages.Find
{
    public class FigureNameInTask : MonoBehaviour
    {
       
        /// <summary>
        /// Task number from the last NumberAndShapeTask assignment. It is 0 until one is made, and
        /// 0 matches no table entry, since tasks are numbered 1 to 11.
        /// </summary>
        private int _numberActiveTask;
        private string _shape;

        /// <summary>
        /// No shape appears twice within one task, so the first match in TaskProcessor is the only
        /// one. Objects can repeat across tasks: plate and napkin are in tasks 1 and 9, cd in 7 and
        /// 11. The shape words use "rectangle", which matches the strings ShapesClicker sends.
        /// </summary>
        private readonly List<ShapesName> _shapeNameInTask = new List<ShapesName>
        {

            #region 11 Tasks
            new ShapesName
            {
                TaskNumber = 1,
                Shape1 = "circle",
                Figure1Name = "plate",
                Shape2 = "square",
                Figure2Name = "bread",
                Shape3 = "triangle",
                Figure3Name = "napkin",
            },
             new ShapesName
             {
                 TaskNumber = 2,
                 Shape1 = "circle",
                 Figure1Name = "orange",
                 Shape2 = "triangle",
                 Figure2Name = "watermelon",
                 Shape3 = "oval",
                 Figure3Name = "kiwi",
             },

              new ShapesName
              {
                  TaskNumber = 3,
                  Shape1 = "circle",
                  Figure1Name = "cookie",
                  Shape2 = "square",
                  Figure2Name = "pie",
                  Shape3 = "triangle",
                  Figure3Name = "cake",
              },

               new ShapesName
               {
                   TaskNumber = 4,
                   Shape1 = "rhombus",
                   Figure1Name = "pot",
                   Shape2 = "rectangle",
                   Figure2Name = "seed_packet",
                   Shape3 = "circle",
                   Figure3Name = "flower",
               },

            new ShapesName
            {
                TaskNumber = 5,
                Shape1 = "circle",
                Figure1Name = "palette",
                Shape2 = "oval",
                Figure2Name = "pumice",
                Shape3 = "square",
                Figure3Name = "board",
            },

            new ShapesName
            {
                TaskNumber = 6,
                Shape1 = "triangle",
                Figure1Name = "airplane",
                Shape2 = "circle",
                Figure2Name = "frisbee",
                Shape3 = "rhombus",
                Figure3Name = "kite",
            },
            new ShapesName
            {
                TaskNumber = 7,
                Shape1 = "square",
                Figure1Name = "notes",
                Shape2 = "rectangle",
                Figure2Name = "eraser",
                Shape3 = "circle",
                Figure3Name = "cd",
            },

            new ShapesName
            {
                TaskNumber = 8,
                Shape1 = "circle",
                Figure1Name = "hat",
                Shape2 = "oval",
                Figure2Name = "beads",
                Shape3 = "rectangle",
                Figure3Name = "skirt",
            },

            new ShapesName
            {
                TaskNumber = 9,
                Shape1 = "triangle",
                Figure1Name = "napkin",
                Shape2 = "circle",
                Figure2Name = "plate",
                Shape3 = "rectangle",
                Figure3Name = "cutting_board",
            },

            new ShapesName
            {
                TaskNumber = 10,
                Shape1 = "oval",
                Figure1Name = "soap_dish",
                Shape2 = "rectangle",
                Figure2Name = "soap",
                Shape3 = "circle",
                Figure3Name = "candle",
            },
             new ShapesName
            {
                TaskNumber = 11,
                Shape1 = "rectangle",
                Figure1Name = "drawpad",
                Shape2 = "rhombus",
                Figure2Name = "label",
                Shape3 = "circle",
                Figure3Name = "cd",
            },
            #endregion
        };

        /// <summary>
        /// Write-only. The int and string are copied into fields, so later changes to the passed
        /// object do not affect FigureName.
        /// </summary>
        public IntAndString NumberAndShapeTask
        {
            set
            {
                _numberActiveTask = value.TaskNumber;
                _shape = value.Shape;
            }
        }

        /// <summary>
        /// Recomputed on each read from the stored task number and shape, with no caching.
        /// </summary>
        public string FigureName
        {
            get
            {
                return TaskProcessor(_numberActiveTask, _shape);
            }
        }

        /// <summary>
        /// Searches the list for the first entry with the given TaskNumber, then compares shape
        /// with Shape1, Shape2 and Shape3 in that order, using case-sensitive string equality. For
        /// example, task 4 with "circle" returns "flower". It returns null when no task has that
        /// number or the task lacks the shape, such as task 1 with "oval", and also when shape is
        /// null.
        /// </summary>
        private string TaskProcessor(int numberActiveTask, string shape)
        {
              ShapesName task = null;
              
              foreach (var shapesName in _shapeNameInTask)
                {
                    if (shapesName.TaskNumber != numberActiveTask)
                         continue;
                    task = shapesName;
                    break; 
                }

                      if (task != null)
                      {
                          if (task.Shape1 == shape)
                              return task.Figure1Name;
                          if (task.Shape2 == shape)
                              return task.Figure2Name;
                          if (task.Shape3 == shape)
                              return task.Figure3Name;
                     }
            return null;
        }

        /// <summary>
        /// One table row: each ShapeN is the shape word matched in TaskProcessor, and FigureNameN
        /// is the object name returned for it.
        /// </summary>
        public class ShapesName
        {
            public int TaskNumber { get; set; }
            public string Shape1 { get; set; }
            public string Figure1Name { get; set; }
            public string Shape2 { get; set; }
            public string Figure2Name { get; set; }
            public string Shape3 { get; set; }
            public string Figure3Name { get; set; }
        }

        /// <summary>
        /// Carries the task number and shape that NumberAndShapeTask copies into FigureNameInTask.
        /// </summary>
        public class IntAndString
        {
            public int TaskNumber { get; set; }
            public string Shape { get; set; }
        }
    }
}
