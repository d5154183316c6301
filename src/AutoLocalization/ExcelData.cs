using System.Collections.Generic;

namespace AutoLocalization
{
    /// <summary>
    /// 1行単位のExcelデータ
    /// </summary>
    [System.Serializable]
    public class ExcelData
    {
        // インスペクター上で追加した行のデータが格納される。
        public List<string> DataList = new List<string>();
    }
}
