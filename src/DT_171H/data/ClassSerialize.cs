using System;
using System.Collections.Generic;

namespace DT_171H.data
{
    /// <summary>
    /// What a meter file (*.IMTR) holds: the rows, first the unit row ("ssd", "hsd" or "kew"),
    /// then {number, T1, T2, time}.
    /// </summary>
    [Serializable]
    public class ClassSerialize
    {
        private static ClassSerialize singleton;

        public List<string[]> DataContent;
        public int DataNum;
        public string DataTime;

        public static ClassSerialize GetSingleton()
        {
            if (singleton == null)
            {
                singleton = new ClassSerialize();
            }
            return singleton;
        }
    }
}
