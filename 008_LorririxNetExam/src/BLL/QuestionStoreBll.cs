/*
 * Manages exam question stores and the questions inside them. Catalog data (Store_List, Mode_List,
 * Code_Subject) goes through RemoteUniDac. Per-store tables (Store_Questions, Store_OprateStep,
 * Store_KownPoint, Rslt_Questions) go through a QuestionStoreDacRemote opened with a store id or
 * store file name. Most single-store methods assign that accessor to the shared `store` field
 * first, so each call replaces the one opened before. Directory creation and bulk imports go to
 * the server as SocketClient text commands such as "MKDIR:", "MKFILE:" and "IMPORT:", and images
 * are sent with CallSendFileService. Most store-lifecycle methods catch exceptions and return the
 * message text instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IO = System.IO;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 题库管理器类
    /// </summary>
    public class QuestionStoreBll
    {
        /// <summary>
        /// Per-store accessor shared by the instance methods. Each method that uses it assigns a
        /// new one first, so it only reflects the most recently opened store.
        /// </summary>
        private QuestionStoreDacRemote store;
        /// <summary>
        /// 生成新的题库ID
        /// </summary>
        /// <returns></returns>
        private string GenNewStoreId()
        {
            // Reads the highest StoreId in the catalog so the next id can be one more than it.
            string mySele = "select max(StoreId) from Store_List";
            string maxId = RemoteUniDac.ExecuteScalar(mySele);
            // An empty scalar (no stores yet) yields "1". Otherwise the maximum is converted and
            // incremented: a maximum of "7" gives "8".
            if (maxId == string.Empty) return "1";
            else
                return Convert.ToString(Func.ConvertToInt32(maxId.ToString()) + 1);
        }
       
        /// <summary>
        /// 取得指定库名相同的库名数量
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private int getStoreSameNameCount(string storeName)
        {
            // LIKE with a trailing % counts every name that starts with storeName, not only exact
            // matches. For "Math", the names "Math", "Math2" and "Mathematics" all count, so the
            // result is 3.
            string mySele = string.Format("select count(StoreName) from Store_List where StoreName like '{0}%'", storeName);
            string countStr = RemoteUniDac.ExecuteScalar(mySele);
            return Func.ConvertToInt32(countStr);
        }
        /// <summary>
        /// 从数据库截获最大的试题编号
        /// </summary>
        /// <returns></returns>
        private static string ParamText(object value)
        {
            // Convert.ToString(object) turns null into an empty string, so a missing step
            // parameter is sent as "" rather than null.
            return Convert.ToString(value);
        }
        private string GetMaxQuestionId(QuestionStoreDacRemote store)
        {
            // Uses the accessor passed in, not the `store` field, so it reads whichever store the
            // caller opened.
            string mySele = "select max(QuesId) from Store_Questions";
            return store.ExecuteScalar(mySele).ToString();
        }

        /// <summary>
        /// 检查题库文件是否有效
        /// </summary>
        /// <param name="StoreId">题库编号</param>
        /// <returns>bool值表示存在与否</returns>
        public bool IsValidateStoreFile(string StoreId)
        {
            // Replaces the shared accessor with one opened on the given store.
            store = new QuestionStoreDacRemote(StoreId);
            // A lightweight probe: the result counts as valid only if the scalar text is non-empty
            // and not a "BAD:" server reply.
            string strTmp = store.ExecuteScalar("select 1 from Store_Questions");
            // 服务器出错时应答 BAD:...（如文件不是题库）
            return strTmp != string.Empty && !strTmp.StartsWith("BAD:");
        }
        /// <summary>
        /// 创建目录或文件
        /// </summary>
        /// <param name="me"></param>
        /// <param name="storeId"></param>
        private void CreateWindowsDir(QuestionStore.OprateStepEntity me, string storeId)
        {
            // Builds the server-side relative path as storeId\stepId\Para1. For storeId "3", step
            // id " 12 " and Para1 "docs", the path is "3\12\docs".
            string param1 = storeId + @"\" + me.QuestionOprateStepID.Trim() + @"\" + me.Para1;
            string param2 = storeId + @"\" + me.QuestionOprateStepID.Trim() + @"\" + me.Para2;
            // Step codes 11 through 17 are directory steps and get MKDIR; every other code gets
            // MKFILE. Both int.Parse calls run because `&` does not short-circuit, and a
            // non-numeric code throws before anything is sent. For example, 13 sends MKDIR and 101
            // sends MKFILE.
            if ((int.Parse(me.OprateStepID.Trim()) >= 11) & (int.Parse(me.OprateStepID.Trim()) <= 17))//打开目录
            {
                SocketClient.CallRemoteService("MKDIR:" + param1);
            }
            else
            {//文件操作
                SocketClient.CallRemoteService("MKFILE:" + param1);
            }
            // These four codes also need a second path built from Para2, created as a directory.
            // Codes 110 and 112 lie outside 11–17, so for them the first path is made as a file
            // and the second as a directory.
            if (int.Parse(me.OprateStepID.Trim()) == 14 ||//操作目录
                int.Parse(me.OprateStepID.Trim()) == 16 ||//操作目录
                int.Parse(me.OprateStepID.Trim()) == 110 ||//文件改名
                int.Parse(me.OprateStepID.Trim()) == 112)//文件或目录改名
            {
                SocketClient.CallRemoteService("MKDIR:" + param2);
            }
        }
        /// <summary>
        /// 获得试题类型列表
        /// </summary>
        /// <returns></returns>
        public List<MyListItem> getQuestionTypeList()
        {
            // The values are the QuesType codes stored in Store_Questions and counted in
            // GetStoreCapacity. The list shows code 6 before code 5.
            List<MyListItem> lst = new List<MyListItem>();
            lst.Add(new MyListItem("单选题", "1"));
            lst.Add(new MyListItem("多选题", "2"));
            lst.Add(new MyListItem("判断题", "3"));
            lst.Add(new MyListItem("填空题", "4"));
            lst.Add(new MyListItem("简答题", "6"));
            lst.Add(new MyListItem("操作题", "5"));
            lst.Add(new MyListItem("文字录入题", "7"));
            return lst;
        }
        /// <summary>
        /// 获取题库列表
        /// </summary>
        /// <returns></returns>
        public DataSet ReadStoreList()
        {
            string[] myselelist = null;
            // An empty role, "1" or "2" sees every store. Any other role only sees stores whose
            // Discript equals the current user id.
            if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2")
            {//如果是管理员
                myselelist = new string[] { "select * from Store_List",@"select * from Code_Subject" };
            }
            else
            { 
                myselelist=new string[]{string.Format( "select * from Store_List where  Discript = '{0}'",SysEnv.UserId),@"select * from Code_Subject"};
            }
            // Table names pair with the queries by position, so the first result becomes
            // Store_List and the second becomes Code_Subject.
            string[] tablelist = new string[] { "Store_List" ,"Code_Subject"};
            return RemoteUniDac.ExecuteQuery(myselelist, tablelist);
        }
        /// <summary>
        /// 获取题库列表
        /// </summary>
        /// <returns></returns>
        public DataTable ReadOtherStoreList(string storeId)
        {   
            // Any failure, including an empty result set with no table, returns null, so callers
            // must check for null.
            try
            {                
                string myselele;
                if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2")
                {//如果是管理员
                    // Lists every store except the one given, so the caller can pick a different
                    // store.
                    myselele = "select * from Store_List where StoreId <> '" + storeId + "'";
                }
                else
                {
                    myselele = string.Format("select * from Store_List where StoreId <> '{0}' and Discript = '{1}'", storeId, SysEnv.UserId);
                }
                DataSet ds = RemoteUniDac.ExecuteQuery(myselele, "Store_List");
                // Only the first (and only) table of the result is returned.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建系统题库
        /// </summary>
        /// <returns></returns>
        public string CreateSystemStore()
        {
            // Returns either the accessor's reply or an exception message. Both are plain strings,
            // so callers can tell them apart only by content.
            try
            {
                QuestionStoreDacRemote store = new QuestionStoreDacRemote();
                return store.CreateSystemStore();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 创建新题库
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string CreateNewStore(string userId)
        {
            try
            {
                // Same contract as CreateSystemStore: the accessor's reply, or the exception text
                // on failure.
                QuestionStoreDacRemote store = new QuestionStoreDacRemote();
                return store.CreateNewStore(userId);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 取得题库容量
        /// </summary>
        /// <param name="storeEntity"></param>
        public void GetStoreCapacity(QuestionStoreEntity storeEntity)
        {
            // Opens the store named by the entity's code and fills that same entity with counts.
            store = new QuestionStoreDacRemote(storeEntity.题库代号);
            // One row per question type, holding that type's question count in NUM.
            string _sql = "select QuesType,count(*) as NUM from Store_Questions group by QuesType";
            DataTable tbl = store.ExecuteQuery(_sql, "capacity").Tables[0];
            // The accessor is closed before the counts are read; the DataTable is already in
            // memory, so this is safe.
            store.Close();
            // With no rows, the entity's counts are left as they were, not reset to zero.
            if (tbl.Rows.Count > 0)
            {
                // Adds the per-type counts: rows (1, 10) and (3, 5) give a total of 15.
                storeEntity.题目总数 = Convert.ToInt32(tbl.Compute("sum(NUM)", "").ToString());
                // QuesType is matched as text. A type with no row gets 0, so rows only for types 1
                // and 3 leave 多选题 and the rest at 0.
                DataRow[] dr1 = tbl.Select("QuesType='1'");
                storeEntity.单选题 = dr1.Length > 0 ? Func.ConvertToInt32(dr1[0]["NUM"].ToString()) : 0;
                DataRow[] dr2 = tbl.Select("QuesType='2'");
                storeEntity.多选题 = dr2.Length > 0 ? Func.ConvertToInt32(dr2[0]["NUM"].ToString()) : 0;
                DataRow[] dr3 = tbl.Select("QuesType='3'");
                storeEntity.判断题 = dr3.Length > 0 ? Func.ConvertToInt32(dr3[0]["NUM"].ToString()) : 0;
                DataRow[] dr4 = tbl.Select("QuesType='4'");
                storeEntity.填空题 = dr4.Length > 0 ? Func.ConvertToInt32(dr4[0]["NUM"].ToString()) : 0;
                DataRow[] dr5 = tbl.Select("QuesType='5'");
                storeEntity.操作题 = dr5.Length > 0 ? Func.ConvertToInt32(dr5[0]["NUM"].ToString()) : 0;
                DataRow[] dr6 = tbl.Select("QuesType='6'");
                storeEntity.简答题 = dr6.Length > 0 ? Func.ConvertToInt32(dr6[0]["NUM"].ToString()) : 0;
                DataRow[] dr7 = tbl.Select("QuesType='7'");
                storeEntity.文字录入题 = dr7.Length > 0 ? Func.ConvertToInt32(dr7[0]["NUM"].ToString()) : 0;
            }
        }

        /// <summary>
        /// 添加题库
        /// </summary>
        /// <param name="storeName">题库名</param>
        /// <param name="storeFileName">题库文件名</param>
        /// <returns></returns>
        public string AttachStore(string storeName, string storeFileName)
        {
            try
            {
                // The accessor is opened on the file name, which is also passed to AttachStore
                // along with the display name.
                QuestionStoreDacRemote store = new QuestionStoreDacRemote(storeFileName);
                return store.AttachStore(storeName, storeFileName);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 备份题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="storeFile"></param>
        /// <param name="backFile"></param>
        /// <returns></returns>
        public string BackupStore(string storeId, string storeFile, string backFile)
        {
            try
            {
                // Backup opens the accessor on the store file. Success is reported as the literal
                // "OK", and failure as the exception message.
                QuestionStoreDacRemote store = new QuestionStoreDacRemote(storeFile);
                store.BackupStore(storeId, storeFile, backFile);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 恢复题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="backFile"></param>
        /// <param name="storeFile"></param>
        /// <returns></returns>
        public string Restore(string storeId, string backFile, string storeFile)
        {
            try
            {
                // Unlike BackupStore, the accessor here is opened with the store id rather than a
                // file name.
                QuestionStoreDacRemote store = new QuestionStoreDacRemote(storeId);
                store.ReStore(storeId, backFile, storeFile);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

      
        /// <summary>
        /// 删除题库记录与相关文件
        /// </summary>
        /// <param name="storeId">题库编号</param>
        public string DelStore(string storeId,string storeFileName)
        {
            // No try/catch here, so exceptions from DeleteStore reach the caller instead of being
            // returned as text.
            QuestionStoreDacRemote store = new QuestionStoreDacRemote();
            return store.DeleteStore(storeId, storeFileName);
        }
        /// <summary>
        /// 彻底删除
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public string AbruptStore(string storeId)
        {
            try
            {
                // Opens and immediately closes an accessor for the store before its catalog row is
                // removed.
                QuestionStoreDacRemote store = new QuestionStoreDacRemote(storeId);
                store.Close();
                // Only the Store_List row is deleted here. "OK" is returned whenever the command
                // does not throw, even if no row matched.
                RemoteUniDac.ExecCommand("delete from Store_List where StoreId = @storeId",
                    new SerialParameter[] { new SerialParameter("@storeId", storeId) });
                return "OK";
            }
            catch (Exception eexp)
            {
                return eexp.Message;
            }
        }
        
        /// <summary>
        /// 复制题库
        /// </summary>
        /// <param name="sourceStoreId"></param>
        /// <param name="tagetStoreId"></param>
        public string CopyStore(string sourceStoreId, string tagetStoreId)
        {
            // No try/catch, so failures propagate; the reply string comes from the accessor's
            // CopyStore.
            QuestionStoreDacRemote store = new QuestionStoreDacRemote();
            return store.CopyStore(sourceStoreId, tagetStoreId);
        }
        /// <summary>
        /// 检查标准模板是否引用了指定的题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public bool IsInUsed(string storeId)
        {
            // Counts templates in Mode_List that reference the store; any count above zero means
            // the store is in use.
            string _sql = "select count(*) from Mode_List where StoreId = '" + storeId + "'";
            return Func.ConvertToInt32(RemoteUniDac.ExecuteScalar(_sql)) > 0;
        }
        /// <summary>
        /// 修改指定题库名
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="newStoreName"></param>
        /// <returns></returns>
        public bool Rename(string storeId, string newStoreName)
        {
            // Returns true only when at least one row changed, so an unknown storeId gives false.
            string _sql = "update Store_List  set StoreName = @storeName where StoreId = @storeId";
            SerialParameter[] param = new SerialParameter[]{
             new SerialParameter("@storeName",newStoreName),
             new SerialParameter("@storeId",storeId),
            };
            return RemoteUniDac.ExecCommand(_sql, param) > 0;
        }
        /// <summary>
        /// 设置指题库密码
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="password"></param>
        public void SetPwd(string storeId, string password)
        {
            // The affected-row count is discarded, so an unknown storeId passes silently.
            string _sql = "update Store_List  set passwords = @pwd  where StoreId = @storeId";
            SerialParameter[] param = new SerialParameter[]{ 
             new SerialParameter("@pwd",password),
             new SerialParameter("@storeId",storeId),
            };
            RemoteUniDac.ExecCommand(_sql, param);
        }
        /// <summary>
        /// 读取题目列表
        /// </summary>
        /// <param name="StoreId"></param>
        /// <returns></returns>
        public DataSet ReadQuestionList(string StoreId)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // Three queries run against the opened store. The second left-joins each question to
            // its highest errtimes in rslt_questions, counting only rows with errtimes above zero.
            // A question never answered wrongly therefore has a null errtimes.
            string[] _sqllist = new string[] { "select * from [Store_KownPoint]", 
                "select a.*,b.errtimes from store_questions as a left join (select quesid,max(errtimes) as errtimes from rslt_questions where errtimes>0  group by quesid)  as b on a.quesid = b.quesid",
                "select * from [Store_OprateStep]"
            };
            // Names bind to the three queries by position: knowledge points, questions, then
            // operation steps.
            string[] _tablelist = new string[] { "Store_KownPoint", "Store_Questions", "Store_OprateStep" };
            return store.ExecuteQuery(_sqllist, _tablelist);
        }
        /// <summary>
        /// 读取题目列表
        /// </summary>
        /// <param name="StoreId"></param>
        /// <returns></returns>
        public DataSet ReadQuestionListForExport(string StoreId)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // The Chinese aliases become the export column headers. ConvertQuestionTypeText later
            // rewrites the 题型 column, and rows are ordered by type, then id.
            string[] _sqllist = new string[] { "select QuesType as 题型, Descript as 题目内容,Option1 as 选项A,Option2 as 选项B,Option3 as 选项C,Option4 as 选项D,Option5 as 选项E,Option6 as 选项F,KnowRange as 知识点,EasyLevel as 难易度,QuesKey as 答案,Analytic as 答案解析 from [Store_Questions] order by QuesType,QuesId" };
            string[] _tablelist = new string[] { "Store_Questions" };
            return store.ExecuteQuery(_sqllist, _tablelist);
        }

        /// <summary>
        /// 增加试题
        /// </summary>
        /// <param name="storeId">题库ID</param>
        /// <param name="qe">试题实体</param>
        /// <returns></returns>
        public bool AddQuestion(string storeId,QuestionEntity qe)
        {
            // Opens the target store and keeps it in `store` for the question insert and every
            // step insert that follows.
            store = new QuestionStoreDacRemote(storeId);
            // The insert uses ? placeholders, so this array's order must match the column list,
            // from Descript through Analytic. Only the file name part of imageFile is stored.
            SerialParameter[] param = new SerialParameter[]{ 
                new SerialParameter("@quesDescript",qe.questionDescript),
                new SerialParameter("@quesContent",qe.questionContent),
                new SerialParameter("@optionA",qe.optionA),
                new SerialParameter("@optionB",qe.optionB),
                new SerialParameter("@optionC",qe.optionC),
                new SerialParameter("@optionD",qe.optionD),
                new SerialParameter("@optionE",qe.optionE),
                new SerialParameter("@optionF",qe.optionF),
                new SerialParameter("@questionType",qe.questionType),
                new SerialParameter("@knowPoint",qe.knowPoint),
                new SerialParameter("@easyLevel",qe.easyLevel),
                new SerialParameter("@imageFile",IO.Path.GetFileName(qe.imageFile)),
                new SerialParameter("@answer",qe.answer),
                new SerialParameter("@analytic",qe.Analytic),
            };
            // last_insert_rowid() returns the new QuesId in the same scalar call, which is then
            // used to link the step rows.
            string _sql = "insert into [Store_Questions](Descript,Content,Option1,Option2,Option3,Option4,Option5,Option6,QuesType,KnowRange,EasyLevel,[imagePath],[QuesKey],Analytic) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?);select last_insert_rowid();";
            string questionId = store.ExecuteScalar(_sql, param);
            // Steps and the image upload happen only if an id came back. Otherwise the method
            // returns false with nothing else written.
            if (!string.IsNullOrEmpty(questionId))
            {
                List<string> cmdList = new List<string>();
                for (int i = 0; i < qe.OprateStepCollection.Count; i++)
                {
                    // optionA carries the operation-question flag. When it is "1", each step's
                    // directory or file is created on the server before the step row is inserted.
                    if (qe.optionA.Trim() == "1")//是操作题
                    {//创目录或文件
                        CreateWindowsDir(qe.OprateStepCollection[i], storeId);
                    }
                    // Each step row is tied to the new question through @quesId. Its code, eight
                    // parameters and score flag are sent as trimmed or converted text.
                    string sql = "insert into [Store_OprateStep](QuesId, StepDescript, OprateCode, Param1, Param2, Param3, Param4, Param5, Param6, Param7, Param8,HasScore) values(@quesId,@stepDescript,@oprateCode,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8,@hasScore)";
                    SerialParameter[] stepParam = new SerialParameter[]{
                        new SerialParameter("@quesId",questionId),
                        new SerialParameter("@stepDescript",qe.OprateStepCollection[i].StepDescript.Trim()),
                        new SerialParameter("@oprateCode",qe.OprateStepCollection[i].OprateStepID.Trim()),
                        new SerialParameter("@param1",ParamText(qe.OprateStepCollection[i].Para1)),
                        new SerialParameter("@param2",ParamText(qe.OprateStepCollection[i].Para2)),
                        new SerialParameter("@param3",ParamText(qe.OprateStepCollection[i].Para3)),
                        new SerialParameter("@param4",ParamText(qe.OprateStepCollection[i].Para4)),
                        new SerialParameter("@param5",ParamText(qe.OprateStepCollection[i].Para5)),
                        new SerialParameter("@param6",ParamText(qe.OprateStepCollection[i].Para6)),
                        new SerialParameter("@param7",ParamText(qe.OprateStepCollection[i].Para7)),
                        new SerialParameter("@param8",ParamText(qe.OprateStepCollection[i].Para8)),
                        new SerialParameter("@hasScore",ParamText(qe.OprateStepCollection[i].HasScore)),
                    };
                    cmdList.Add(sql);
                    // Steps are inserted one command at a time, in collection order.
                    store.ExecCommand(sql, stepParam);
                }
                //上载图片文件
                if (IO.Path.IsPathRooted(qe.imageFile))
                {
                    SocketClient.CallSendFileService(qe.imageFile, @"\Material\store_" + storeId + "\\" + IO.Path.GetFileName(qe.imageFile));
                }
            }
            // True when the question row was created, whatever happened with the steps or the
            // upload.
            return !string.IsNullOrEmpty(questionId);
        }
        /// <summary>
        /// 更新指定试题
        /// </summary>
        /// <param name="storeId">题库编码</param>
        /// <param name="qe">试题实体</param>
        /// <returns></returns>
        public bool UpdateQuestion(string storeId,QuestionEntity qe)
        {
            // Opens the store holding the question. The operation steps are not touched by this
            // method.
            store = new QuestionStoreDacRemote(storeId);
            SerialParameter[] param = new SerialParameter[]{ 
                new SerialParameter("@quesDescript",qe.questionDescript),
                new SerialParameter("@quesContent",qe.questionContent),
                new SerialParameter("@optionA",qe.optionA),
                new SerialParameter("@optionB",qe.optionB),
                new SerialParameter("@optionC",qe.optionC),
                new SerialParameter("@optionD",qe.optionD),
                new SerialParameter("@optionE",qe.optionE),
                new SerialParameter("@optionF",qe.optionF),
                new SerialParameter("@questionType",qe.questionType),
                new SerialParameter("@knowPoint",qe.knowPoint),
                new SerialParameter("@easyLevel",qe.easyLevel),
                new SerialParameter("@imageFile",IO.Path.GetFileName(qe.imageFile)),
                new SerialParameter("@answer",qe.answer),
                new SerialParameter("@analytic",qe.Analytic),
                new SerialParameter("@quesionId",qe.questionID)
            };
            // Overwrites every editable column of the question identified by questionID.
            string _sql = "update [Store_Questions] set [Descript] = @quesDescript,Content = @quesContent, Option1 = @optionA,Option2 = @optionB,Option3 = @optionC,Option4 = @optionD,Option5 = @optionE,Option6 = @optionF,QuesType =@questionType,KnowRange =@knowPoint,EasyLevel =@easyLevel,[imagePath] =@imageFile,[QuesKey] =@answer,Analytic=@analytic where QuesId =@quesionId";
            int rs= store.ExecCommand(_sql, param);
            // The image is uploaded only when the update hit a row and the path is rooted, using
            // the same \Material\store_<id>\ layout as AddQuestion.
            if (rs > 0 && IO.Path.IsPathRooted(qe.imageFile))
            {
                SocketClient.CallSendFileService(qe.imageFile, @"\Material\store_" + storeId + "\\" + IO.Path.GetFileName(qe.imageFile));
            }
            return rs>0;
        }
        /// <summary>
        /// 删除指定题目
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="questionId"></param>
        /// <returns></returns>
        public int DelQuestion(string storeId, string questionId)
        {
            store = new QuestionStoreDacRemote(storeId);
            // Removes the question, its operation steps and its result rows, all keyed by the same
            // QuesId.
            string[] _sqlexe = new string[] { 
                "delete from Store_Questions where QuesId = @quesId",
                "delete from Store_OprateStep where QuesId = @quesId",
                "delete from Rslt_Questions where  QuesId = @quesId"
            };
            int rs = 0;
            foreach (string sql in _sqlexe)
            {
                // The return value sums rows across all three tables. One question with 3 steps
                // and 2 result rows gives 6, so it is not a question count.
                rs += store.ExecCommand(sql, new SerialParameter[] { new SerialParameter("@quesId", questionId) });
            }
            return rs;
        }
        /// <summary>
        /// 清空题目
        /// </summary>
        /// <param name="storeId"></param>
        public void EmptyQustion(string storeId)
        {
            // Wipes questions, steps and results for the store; Store_KownPoint is left intact.
            store = new QuestionStoreDacRemote(storeId);
            string[] delStrList = new string[] { 
                "delete from Store_Questions",
                "delete from Store_OprateStep","delete from Rslt_Questions" };
            // All three deletes go to the accessor as a single array call.
            store.ExecCommand(delStrList);

        }
        /// <summary>
        /// 导出指定题库的试题
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="tagetFileName"></param>
        public void ExportQuestions(string storeId, string tagetFileName)
        {
            store = new QuestionStoreDacRemote(storeId);
            // Reads the export view; this also replaces `store` with a fresh accessor for the same
            // store.
            DataSet ds = ReadQuestionListForExport(storeId);
            ExcelHelper excel = new ExcelHelper(tagetFileName);
            // Converts type codes to readable names in place before the sheet is written.
            ConvertQuestionTypeText(ds.Tables[0]);//题型
            excel.ImportFromDataTable(ds);
        }
        /// <summary>
        /// 导入试题文件
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <param name="sourcefile">试题文件名（含路径）</param>
        public void ImportQuestions(string storeId, string sourcefile)
        {
            // 经 DataImport（ExcelDataReader）读 Sheet1：ExcelHelper 的 OleDb 连接在 Mono 上一创建即出错
            DataSet tdls = new DataSet();
            // Only the sheet named Sheet1 is read; other sheets in the workbook are ignored.
            tdls.Tables.Add(new DataImport().ImportFromExcel(sourcefile, "Sheet1"));
            if (tdls != null)
            {
                DataTable tbl = tdls.Tables[0];
                // QuesId is dropped so the imported rows do not carry ids from the spreadsheet.
                if (tbl.Columns.Contains("QuesId"))
                    tbl.Columns.Remove("QuesId");
                // The command names the store id and target table after "IMPORT:", and the table
                // travels as serialized bytes.
                SocketClient.CallRemoteService("IMPORT:" + storeId + ":Store_Questions", Serializer.ObjectToBytes(tbl));
            }
        }
        /// <summary>
        /// 导入试题文件
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <param name="tbl">试题数据表</param>
        public void ImportQuestions(string storeId, DataTable tbl)
        {
            // Removes QuesId from the caller's own table, so the caller sees the column gone
            // afterwards.
            if (tbl.Columns.Contains("QuesId")) tbl.Columns.Remove("QuesId");
            SocketClient.CallRemoteService("IMPORT:" + storeId + ":Store_Questions", Serializer.ObjectToBytes(tbl));
        }
        /// <summary>
        /// 导入试题文件
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <param name="storeFileName">题库文件名</param>
        /// <param name="sourcefile">试题文件名（含路径）</param>
        public void ImportQuestions2(string storeId, string storeFileName, string sourcefile)
        {
            store = new QuestionStoreDacRemote(storeId);
            ExcelHelper excel = new ExcelHelper(sourcefile);
            // The always-false condition returns no rows, only the question columns, which serve
            // as the schema each sheet's table is cloned from.
            string _selStr = "select Descript,Option1,Option2,Option3,Option4,Option5,Option6,QuesType,KnowRange,EasyLevel,[imagePath],[QuesKey],Analytic from Store_Questions where 1=2";
            DataSet tmp1 = RemoteUniDac.ExecuteQuery(_selStr, "Store_Questions");
            // Knowledge points come from storeFileName. This local table caches both existing and
            // newly created codes for the whole import.
            DataTable tbl = ReadStoreKownPoint(storeFileName);
            tbl.AcceptChanges();
            DataSet tdls = excel.ReadData();
            // Declared outside the sheet loop, so a sheet whose name matches none of the three
            // keywords inherits the previous sheet's type. The first sheet gets "" in that case.
            string quesType = "";
            if (tdls != null)
            {
                foreach (DataTable tt in tdls.Tables)
                {
                    // A fresh empty table for each sheet; its rows are sent as one import per
                    // sheet.
                    DataTable ndt = tmp1.Tables["Store_Questions"].Clone();
                    // Sheet names are matched by substring: "单选" gives 1, "多项" gives 2 and "判断"
                    // gives 3.
                    if (tt.TableName.Contains("单选"))
                        quesType = "1";
                    else if (tt.TableName.Contains("多项"))
                        quesType = "2";
                    else if (tt.TableName.Contains("判断"))
                        quesType = "3";

                    foreach (DataRow onerow in tt.Rows)
                    {
                        DataRow nrow = ndt.NewRow();
                        nrow["Descript"] = onerow["题目内容"].ToString();
                        nrow["QuesType"] = quesType;
                        //選項
                        if (tt.Columns.Contains("答案选项"))
                        {
                            // Options are pipe-separated and only the first six are used: "A|B|C"
                            // fills Option1 to Option3 and leaves the rest unset.
                            string[] myoption = onerow["答案选项"].ToString().Split(new char[] { '|' });
                            if (myoption.Length > 0) nrow["Option1"] = myoption[0];
                            if (myoption.Length > 1) nrow["Option2"] = myoption[1];
                            if (myoption.Length > 2) nrow["Option3"] = myoption[2];
                            if (myoption.Length > 3) nrow["Option4"] = myoption[3];
                            if (myoption.Length > 4) nrow["Option5"] = myoption[4];
                            if (myoption.Length > 5) nrow["Option6"] = myoption[5];
                        }
                        // For true/false sheets, "t" or "T" becomes "对" and any other value
                        // becomes "错". Other sheets strip dots and commas from the key, so "A,C."
                        // becomes "AC".
                        if (tt.TableName.Contains("判断"))
                            nrow["QuesKey"] = onerow["正确选项"].ToString().Trim().ToUpper() == "T" ? "对" : "错";//判断题
                        else
                            nrow["QuesKey"] = onerow["正确选项"].ToString().Trim().Replace(".", "").Replace(",","");//正確的題目選項
                        // The name is trimmed and its quotes doubled so it is a valid
                        // DataTable.Select literal.
                        DataRow[] rows = tbl.Select("MC = '" + onerow["知识点"].ToString().Trim().Replace("'", "''") + "'");
                        if (rows.Length > 0)
                        {
                            // An existing point's code is reused for the question.
                            nrow["KnowRange"] = rows[0]["DM"].ToString();
                        }
                        else
                        {
                            // A new code is the current maximum DM plus one: a maximum of "12"
                            // gives "13", and an empty table gives 1.
                            DataRow row1 = tbl.NewRow();
                            object num = tbl.Compute("max(dm)", "");
                            int code = 1;
                            if (num != null && num.ToString().Trim() != "")
                            {
                                code = Func.ConvertToInt32(num.ToString().Trim()) + 1;
                            }
                            nrow["KnowRange"] = code.ToString();
                            row1["DM"] = code.ToString();
                            row1["MC"] = onerow["知识点"].ToString();
                            // The new point goes into the local cache, so later rows with the same
                            // name reuse its code without another insert.
                            tbl.Rows.Add(row1);
                            // Persists the point. AddKownPoint skips the insert if the code or
                            // name already exists in the store.
                            AddKownPoint(storeFileName, code.ToString(), onerow["知识点"].ToString());
                            tbl.AcceptChanges();
                        }
                        ndt.Rows.Add(nrow);
                    }
                    ndt.AcceptChanges();
                    // Colons in the file name are replaced with '>' so they don't collide with the
                    // colons that separate the command fields. For example, "C:\s.db" is sent as
                    // "C>\s.db".
                    SocketClient.CallRemoteService("IMPORT:" + storeFileName.Replace(":", ">") + ":Store_Questions", Serializer.ObjectToBytes(ndt));
                }
            }
        }
        /// <summary>
        /// 读取知识点编码表
        /// </summary>
        /// <param name="StoreId">代号</param>
        /// <returns></returns>
        public DataTable ReadStoreKownPoint(string StoreId)
        {
            store = new QuestionStoreDacRemote(StoreId);
            string _sql = "select * from [Store_KownPoint]";            
            // Returns the first table of the result, named Store_KownPoint.
            return store.ExecuteQuery(_sql, "Store_KownPoint").Tables[0];
        }
        /// <summary>
        /// 添加试题知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        public void AddKownPoint(string StoreId, string Code, string Name)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // The same parameter array serves both the duplicate check and the insert.
            SerialParameter[] param = new SerialParameter[]{
                new SerialParameter("@code",Code),
                new SerialParameter("@name",Name),
            };
            string _countsql;
            _countsql = "select count(*) from Store_KownPoint where DM=@code or MC = @name";
            string count = store.ExecuteScalar(_countsql, param);
            // If either the code or the name is already present, nothing is inserted and no error
            // is raised.
            if (Func.ConvertToInt32(count) > 0) { return; }//已经存在
            string _sql = "insert into Store_KownPoint(DM,MC) values(@code,@name)";
            store.ExecCommand(_sql, param);
        }
        /// <summary>
        /// 获得添加试题知识点的sql
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string getAddKnowPointSql(string Code, string Name)
        {
            // Builds a literal statement with single quotes doubled, so a name such as it's
            // becomes 'it''s'. The caller runs it, for example through CommitSql.
            string _sql = "insert into Store_KownPoint(DM,MC) values('" + Code.Replace("'", "''") + "','" + Name.Replace("'", "''") + "')";
            return _sql;
        }
        /// <summary>
        /// 更新知识点的sql
        /// </summary>
        /// <param name="oldCode"></param>
        /// <param name="newCode"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string getUpdateKnowPointSql(string oldCode, string newCode, string Name)
        {
            // Two statements joined by ';': the first renames the point and the second re-points
            // every question that used the old code.
            string _sql = "update Store_KownPoint set DM = '" + newCode.Replace("'", "''") + "', MC = '" + Name.Replace("'", "''") + "' where DM='" + oldCode.Replace("'", "''") + "'"
                + ";" + "update Store_Questions set KnowRange='" + newCode.Replace("'", "''") + "' where KnowRange='" + oldCode.Replace("'", "''") + "'";
            return _sql;
        }
        /// <summary>
        /// 删除试题知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="Code"></param>
        public void DelKownPoint(string StoreId, string Code)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // The point is deleted and its questions are kept, with KnowRange cleared to an empty
            // string.
            string[] sqllist = new string[]{
                "delete from Store_KownPoint where DM=@code",
                "update Store_Questions set KnowRange='' where KnowRange=@code"
                 };
            foreach (string sql in sqllist)
            {
                store.ExecCommand(sql, new SerialParameter[] { new SerialParameter("@code", Code) });
            }
        }
        /// <summary>
        /// 修改试题知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="oldCode"></param>
        /// <param name="newCode"></param>
        /// <param name="Name"></param>
        public void UpdateKownPoint(string StoreId, string oldCode, string newCode, string Name)
        {
            store = new QuestionStoreDacRemote(StoreId);
            string _countsql;
            // Rows with DM equal to oldCode are excluded from the check, so keeping the code and
            // changing only the name, or the reverse, does not conflict with the point itself.
            _countsql = "select count(*) from Store_KownPoint where  (DM <> @oldCode and DM=@newCode) or (DM <> @oldCode and  MC = @name) ";
            string count = store.ExecuteScalar(_countsql, new SerialParameter[]{
                new SerialParameter("@oldCode",oldCode),
                new SerialParameter("@newCode",newCode),
                new SerialParameter("@name",Name),
            });
            // A clash with another point's code or name aborts the update before anything is
            // written.
            if (Func.ConvertToInt32(count) > 0) { throw new Exception("信息重复！"); }
                string[] sqllist = new string[2];
                sqllist[0] = "update Store_KownPoint set DM = @newCode, MC = @name where DM=@oldCode";
                sqllist[1] = "update Store_Questions set KnowRange=@newCode where KnowRange=@oldCode";
                // The point row is updated first, then questions referencing oldCode are moved to
                // newCode.
                store.ExecCommand(sqllist[0], new SerialParameter[]{
                    new SerialParameter("@newCode",newCode),
                    new SerialParameter("@name",Name),
                    new SerialParameter("@oldCode",oldCode),
                });
                store.ExecCommand(sqllist[1], new SerialParameter[]{
                    new SerialParameter("@newCode",newCode),
                    new SerialParameter("@oldCode",oldCode),
                });
        }
        /// <summary>
        /// 批量更新知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="lst">题目编码集合</param>
        /// <param name="kownCode">知识点编码</param>
        public int BatchUpdateKownPoint(string StoreId, List<string> lst, string kownCode)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // The text Func.Serialize builds from lst is placed verbatim inside IN (...). The
            // result is the number of question rows updated.
            string sqlCondition = Func.Serialize(lst); ;
            string _sql = string.Format("update Store_Questions set KnowRange=@kownCode where QuesId in ({0})", sqlCondition);
            return store.ExecCommand(_sql, new SerialParameter[] { new SerialParameter("@kownCode", kownCode) });
        }
        /// <summary>
        /// 批量更新难度等级
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="lst">题目编码集合</param>
        /// <param name="lvlCode">难度等级</param>
        /// <returns></returns>
        public int BatchUpdateEasyLevel(string StoreId, List<string> lst, string lvlCode)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // Same pattern as BatchUpdateKownPoint, setting EasyLevel instead of KnowRange.
            string sqlCondition = Func.Serialize(lst); ;
            string _sql = string.Format("update Store_Questions set EasyLevel=@lvlCode where QuesId in ({0})", sqlCondition);
            return store.ExecCommand(_sql, new SerialParameter[] { new SerialParameter("@lvlCode", lvlCode) });
        }

        /// <summary>
        /// 转换试题类型 标题
        /// </summary>
        /// <param name="tbl"></param>
        public DataTable ConvertQuestionTypeText(DataTable tbl)
        {
            foreach (DataRow dr in tbl.Rows)
            {
                // Replaces each type code with its display name from Func.GetQuestionTypeName.
                dr["题型"] = Func.GetQuestionTypeName(dr["题型"].ToString().Trim());
            }
            // Accepting the changes leaves the rows unmarked as modified, so the table reads as
            // unchanged data.
            tbl.AcceptChanges();
            return tbl;
        }

        /// <summary>
        /// 批量语句序列
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="sql"></param>
        public int CommitSql(string StoreId, string[] sql)
        {
            store = new QuestionStoreDacRemote(StoreId);
            // Runs the whole array through the store's accessor and returns the count it reports.
            return store.ExecCommand(sql);

        }
    }
}
