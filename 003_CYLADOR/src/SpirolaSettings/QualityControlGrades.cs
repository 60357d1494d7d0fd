/*
 * Holds an ordered list of quality-control grade names and the index from which grades count as
 * failing, with case-insensitive lookup of a grade's position.
 */
using System;

namespace CYLADOR.SpirolaSettings
{
    public class QualityControlGrades
    {
        protected string[] _gradesList;
        protected int _indexOfFirstFailGrade = 2; // by default C becomes the first fail grade

        public QualityControlGrades(int indexOfFirstFailGrade)
            : this(indexOfFirstFailGrade, new string[]{ "A", "B", "C", "D", "F" } )
        {
        }

        public QualityControlGrades(int indexOfFirstFailGrade, string[] gradesList)
        {
            _indexOfFirstFailGrade = indexOfFirstFailGrade;
            // Copies the array so later changes to the caller's array do not alter the grades.
            _gradesList = new string[gradesList.Length];

            for (int i = 0; i < _gradesList.Length; i++)
            {
                _gradesList[i] = gradesList[i];
            }
        }

       /// <summary>
       /// Out-of-range indexes throw IndexOutOfRangeException from the array access.
       /// </summary>
       public string this[int index]
        {
            get { return _gradesList[index]; }
        }

       public int IndexOfFirstFailGrade
       {
           get { return _indexOfFirstFailGrade; }
           set { _indexOfFirstFailGrade = value; }
       }

       public int NumOfGrades
       {
           get { return _gradesList.Length; }
       }

       /// <summary>
       /// Compares ignoring case, so "c" in the default list gives 2; a name not in the list gives
       /// -1, which Contains relies on.
       /// </summary>
       public int IndexOfGrade(string grade)
       {
           for (int i = 0; i < _gradesList.Length; i++)
           {
               if (String.Compare(_gradesList[i], grade, true) == 0)
               {
                   return i;
               }
           }
           return -1;
       }

       public bool Contains(string grade)
       {
           return (IndexOfGrade(grade) >= 0);
       }
    }
}
