/*
 * Stores and reads paper modes, each being one Mode_List header row plus Mode_Param rows that give
 * a question type, difficulty, knowledge range, question count and score. Reads against the main
 * database go through RemoteUniDac. Reads that count or list questions in a particular store go
 * through a QuestionStoreDacRemote built for that store id. Writes build a list of SQL statements
 * and hand them to ExecCommand in a single call. Text values are spliced into the SQL only after
 * EscapeSql has doubled their single quotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    public class PaperModeLogic
    {
        public PaperModeLogic()
        {
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubling each quote keeps a value inside its quoted literal, so O'Brien becomes
            // O''Brien. A null result is concatenated or formatted as an empty string, so the SQL
            // ends up with ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public DataSet InitializeLoad()
        {
            string[] commands;
            // An empty role, "1" or "2" gets every mode and store. Any other role gets only the
            // modes whose Master column equals its user id and the stores whose Discript column
            // equals it. The question type list is the same for everyone.
            if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2")
            {
                commands = new string[] { "select * from Mode_List"
                    , "select * from Store_List"
                    , "select * from Store_QuestionType"
                };
            }
            else
            {
                commands = new string[] { "select * from Mode_List where Master = '" + EscapeSql(SysEnv.UserId) + "'"
                    , "select * from Store_List where  Discript = '" + EscapeSql(SysEnv.UserId) + "' "
                    , "select * from Store_QuestionType"
                };
            }
            // The names pair with the commands by position, so both arrays must keep the same
            // order and length.
            string[] tablenames = new string[] { "Mode_List"
                    , "Store_List"
                    , "Store_QuestionType"
                };
            return RemoteUniDac.ExecuteQuery(commands, tablenames);
        }
        /// <summary>
        /// 试卷来源考级库
        /// </summary>
        /// <returns></returns>
        public DataTable ReadStoreInfo()
        {
            string commandText = "select * from Store_List";

            DataSet ds = RemoteUniDac.ExecuteQuery(commandText, "Store_List");
            // The query names a single table, so index 0 is that table.
            return ds.Tables[0];
        }
        /// <summary>
        /// 获取试卷模式信息
        /// </summary>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public PaperModeEntity GetModeDetail(string ModeId)
        {
            PaperModeEntity pme = new PaperModeEntity();
            // Both queries filter on the same id. The inner join drops any parameter row whose
            // QuesType has no matching DM, and it supplies the type name MC.
            string[] commands = new string[] { "select * from Mode_List where ModeId = '" + EscapeSql(ModeId) + "'"
            ,"select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId='" + EscapeSql(ModeId) + "'"};
            string[] tablenames = new string[] { "Mode_List", "Mode_Param" };
            DataSet ds = RemoteUniDac.ExecuteQuery(commands, tablenames);
            // If no header row matches, an entity with default values and no ModeId is returned.
            // If several rows match, the last one overwrites the others. SubjectId is not read
            // back here.
            foreach (DataRow dr in ds.Tables["Mode_List"].Rows)
            {
                pme.ModeId = ModeId;
                pme.ModeName = dr["ModeName"].ToString().Trim();
                pme.SourseStoreId = dr["StoreId"].ToString().Trim();
                // A blank TotalScore is turned into "0" before conversion, so a missing total
                // reads as 0.
                pme.TotalScore = Func.ConvertToInt32(dr["TotalScore"].ToString().Trim()==""?"0": dr["TotalScore"].ToString().Trim());
                pme.KnowPoint = dr["KnowRange"].ToString().Trim();
                pme.Master = dr["Master"].ToString().Trim();
                pme.PaperTypeId = dr["PaperTypeId"].ToString().Trim();
            }
            foreach (DataRow dr in ds.Tables["Mode_Param"].Rows)
            {
                PaperModeParaEntity pmpe = new PaperModeParaEntity();
                pmpe.ModeId = ModeId;
                pmpe.QuestionType = dr["QuesType"].ToString().Trim();
                pmpe.QuestionTypeName = dr["MC"].ToString().Trim();
                pmpe.EasyLevel = dr["EasyLevel"].ToString().Trim();
                pmpe.KownPoint = dr["KnowRange"].ToString().Trim();
                pmpe.QuestionCount = Func.ConvertToInt32(dr["Amount"].ToString().Trim());
                // Score must hold numeric text, because decimal.Parse throws a FormatException on
                // a blank or non-numeric value.
                pmpe.Score = decimal.Parse(dr["Score"].ToString().Trim());
                pme.ParaCollection.Add(pmpe);
            }
            return pme;
        }

        /// <summary>
        ///  新增时判断试卷模式是否存在
        /// </summary>
        /// <returns></returns>
        public bool ModeNameIsExist(string ModeName)
        {
            // The count comes back from ExecuteScalar as a string and is converted, so any count
            // above zero means the name is taken.
            string commandText = "select count(*) from Mode_List where ModeName='" + EscapeSql(ModeName) + "'";
            string result = RemoteUniDac.ExecuteScalar(commandText);
            return Func.ConvertToInt32(result) > 0;
        }
        /// <summary>
        /// 编辑时判断试卷模式是否存在
        /// </summary>
        /// <returns></returns>
        public bool ModeNameIsExist(string ModeId, string ModeName)
        {
            // The mode being edited is excluded, so saving it under its own unchanged name is not
            // reported as a duplicate.
            string commandText = "select count(*) from Mode_List where ModeName='" + EscapeSql(ModeName) + "' and ModeId<>'" + EscapeSql(ModeId) + "'";
            string result = RemoteUniDac.ExecuteScalar(commandText);
            return Func.ConvertToInt32(result) > 0;
        }
        /// <summary>
        /// 判断试卷模式是否存在
        /// </summary>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public bool ModeIsExist(string ModeId)
        { 
             string commandText = "select count(*) from Mode_List where  ModeId ='"+EscapeSql(ModeId)+"'";
            string result = RemoteUniDac.ExecuteScalar(commandText);
            return Func.ConvertToInt32(result) > 0;
        }
        /// <summary>
        /// 生成新的试卷模式
        /// </summary>
        /// <returns></returns>
        public string GenNewModeId()
        {
            // Makes a fresh random GUID string, such as 36 hex-and-hyphen characters. It is not
            // checked against existing ModeIds.
            return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// 新增试卷模式
        /// </summary>
        /// <param name="pme"></param>
        public void AddMode(PaperModeEntity pme)
        {
            List<string> commands = new List<string>();
            // Numeric fields such as TotalScore go in unquoted and text fields go in quoted.
            // Master and SubjectId are written only here, because UpdateMode never changes them.
            commands.Add(String.Format("insert into Mode_List(ModeId,ModeName,StoreId,TotalScore,KnowRange,Master,SubjectId,PaperTypeId) values('{0}','{1}','{2}',{3},'{4}','{5}','{6}','{7}')", new Object[] { EscapeSql(pme.ModeId), EscapeSql(pme.ModeName), EscapeSql(pme.SourseStoreId), pme.TotalScore, EscapeSql(pme.KnowPoint), EscapeSql(pme.Master), EscapeSql(pme.SubjectId), EscapeSql(pme.PaperTypeId) }));
            foreach (PaperModeParaEntity pmpe in pme.ParaCollection)
            {
                // Every parameter row takes the header's ModeId instead of its own, so the rows
                // always attach to the mode being inserted.
                commands.Add("insert into Mode_Param(ModeId,QuesType,EasyLevel,KnowRange,Amount,Score) values('" + EscapeSql(pme.ModeId) + "','" + EscapeSql(pmpe.QuestionType) + "','" + EscapeSql(pmpe.EasyLevel) + "','" + EscapeSql(pmpe.KownPoint) + "'," + pmpe.QuestionCount + "," + pmpe.Score + ")");
            }
            // The header insert comes first in the array, so the parameter inserts follow it in a
            // single ExecCommand call.
            RemoteUniDac.ExecCommand(commands.ToArray());
        }
        /// <summary>
        /// 更新试卷模式
        /// </summary>
        /// <param name="pme"></param>
        public void UpdateMode(PaperModeEntity pme)
        {
            List<string> commands = new List<string>();
            commands.Add(String.Format("update Mode_List set ModeName= '{0}',StoreId = '{1}',TotalScore = {2},KnowRange ='{3}',PaperTypeId='{4}' where  ModeId = '{5}'", new Object[] { EscapeSql(pme.ModeName), EscapeSql(pme.SourseStoreId), pme.TotalScore, EscapeSql(pme.KnowPoint), EscapeSql(pme.PaperTypeId), EscapeSql(pme.ModeId) }));
            // Parameters are replaced as a whole: the old rows are deleted and the current
            // collection is reinserted. An empty ParaCollection leaves the mode with no
            // parameters.
            commands.Add("delete from Mode_Param where ModeId = '" + EscapeSql(pme.ModeId) + "'");
            foreach (PaperModeParaEntity pmpe in pme.ParaCollection)
            {
                commands.Add("insert into Mode_Param(ModeId,QuesType,EasyLevel,KnowRange,Amount,Score) values('" + EscapeSql(pme.ModeId) + "','" + EscapeSql(pmpe.QuestionType) + "','" + EscapeSql(pmpe.EasyLevel) + "','" + EscapeSql(pmpe.KownPoint) + "'," + pmpe.QuestionCount + "," + pmpe.Score + ")");
            }
            RemoteUniDac.ExecCommand(commands.ToArray());
        }
        /// <summary>
        /// 删除试卷模式
        /// </summary>
        /// <param name="ModeId"></param>
        public void DelMode(string ModeId)
        {
            // Child parameter rows are removed before the header row, in the same single call.
            string[] commands = new string[] { "delete from Mode_Param where ModeId = '" + EscapeSql(ModeId) + "'"
            ,"delete from Mode_List where ModeId = '" + EscapeSql(ModeId) + "'"};
            RemoteUniDac.ExecCommand(commands);
        }

        /// <summary>
        /// Runs the same join as GetModeDetail but returns the raw rows, each carrying the type
        /// name column MC.
        /// </summary>
        public DataTable GetModeParas(string ModeId)
        {
            string commandText = "select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId= '"
                + EscapeSql(ModeId) + "'";
            DataSet ds = RemoteUniDac.ExecuteQuery(commandText, "Mode_Param");
            return ds.Tables[0];
        }
           /// <summary>
        /// 得到类型编号
        /// </summary>
        /// <param name="TyepName"></param>
        /// <returns></returns>
        public string GetTypeCode(string TyepName)
        {
            // Looks up the question type code DM by its display name MC and returns it with
            // padding trimmed.
            string commandText = "select DM from Store_QuestionType where MC = '" + EscapeSql(TyepName) + "'";
            string result = RemoteUniDac.ExecuteScalar(commandText);
            return result.Trim();
        }
        /// <summary>
        /// 读取题型
        /// </summary>
        /// <returns></returns>
        public DataTable ReadQuestionType()
        {
            string commandText = "select * from Store_QuestionType";
            DataSet ds = RemoteUniDac.ExecuteQuery(commandText, "Store_QuestionType");
            // A null DataSet yields null instead of an exception, so callers must check the
            // result.
            return ds==null?null :ds.Tables[0];
        }
        /// <summary>
        /// 读取知识点
        /// </summary>
        /// <returns></returns>
        public DataTable ReadKownpoint(string storeId)
        {
            // The knowledge point table is read from the question store that storeId selects, not
            // from the main database.
            QuestionStoreDacRemote dacRemote = new QuestionStoreDacRemote(storeId);
            string commandText = "select * from Store_KownPoint";
            DataSet ds = dacRemote.ExecuteQuery(commandText, "Store_KownPoint");
            return ds==null?null:ds.Tables[0];
        }

        public int GetEnableQuestionCount(string storeId, string QuestionType, string KnowleagePoints, string EasyLevel) 
        {
            QuestionStoreDacRemote dacRemote = new QuestionStoreDacRemote(storeId);
            string commandText="";
            // One of four queries is chosen by which filters are empty strings. For example, a
            // blank KnowleagePoints with EasyLevel "2" counts only questions of that type at level
            // 2. A null filter is not equal to "", so it takes a filtering branch. Knowledge
            // points are matched by name MC and mapped to codes DM through the subquery on
            // store_KownPoint.
            if(KnowleagePoints==""&&EasyLevel=="")
                 commandText = String.Format("select count(*) from Store_Questions where QuesType = '{0}'", EscapeSql(QuestionType));
            else if (KnowleagePoints !="" && EasyLevel=="")
                commandText = String.Format("select count(*) from Store_Questions where QuesType = '{0}' and KnowRange in (select DM from store_KownPoint where MC in ({1}))", EscapeSql(QuestionType), Func.AddFormat(EscapeSql(KnowleagePoints)));
            else if (KnowleagePoints == "" && EasyLevel !="")
                commandText = String.Format("select count(*) from Store_Questions where QuesType = '{0}' and EasyLevel = '{1}'", EscapeSql(QuestionType), EscapeSql(EasyLevel));
            else
                commandText = String.Format("select count(*) from Store_Questions where QuesType = '{0}' and KnowRange in (select DM from store_KownPoint where MC in ({1})) and EasyLevel = '{2}'", EscapeSql(QuestionType), Func.AddFormat(EscapeSql(KnowleagePoints)), EscapeSql(EasyLevel));
            // The count runs against the store picked by storeId, and the resulting text is
            // converted to an int.
            string result = dacRemote.ExecuteScalar(commandText);
            return Func.ConvertToInt32(result);
        }
    }
}
