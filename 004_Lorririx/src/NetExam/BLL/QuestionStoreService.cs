/*
 * Manages question stores through static methods. A store is tracked by a row in the Store_List
 * table, reached through UniDac. It also has its own question data, either a SQL Server database
 * or a file under the data folder, chosen by SysEnv.DataSourse. Each store keeps a material folder
 * Material\store_{id} under the application folder. New ids come from GenNewStoreId;
 * CreateSqlserverStore, CreateSQLiteStore and IncludeStore build the data and folder first and
 * insert the Store_List row last. Most public methods report failure by returning an exception
 * message or an empty string rather than throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 题库服务控制器类
    /// </summary>
    public class QuestionStoreService
    {
        /// <summary>
        ///  转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // it's becomes it''s; null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///  获得新的题库ID
        /// </summary>
        /// <returns></returns>
        private static string GenNewStoreId()
        {
            // StoreId is compared as a number, so ids 1, 2 and 10 give 11, whereas a text maximum
            // would be 2.
            string sql = "select max(cast(StoreId as INTEGER)) from Store_List";
            object maxId = UniDac.ExecuteScalar(sql);

            // An empty table gives no maximum; null or empty text both start numbering at 1.
            if (maxId == null || maxId.ToString().Trim() == string.Empty)
                return "1";
            else
                return Convert.ToString(Func.ConvertToInt32(maxId.ToString().Trim()) + 1);
        }

        /// <summary>
        ///  获得当前相同名称的题库数量
        /// </summary>
        /// <returns></returns>
        private static int getStoreSameNameCount(string storeName)
        {
            // Counts names that begin with storeName, e.g. existing Math and Mathematics give 2
            // for Math; IncludeStore appends this count to make the new name.
            string sql = String.Format("select count(StoreName) from Store_List where StoreName like '{0}%'", EscapeSql(storeName));
            object maxId = UniDac.ExecuteScalar(sql);

            return Func.ConvertToInt32(maxId.ToString());
        }
        
        /// <summary>
        ///  获得题库中最大的题目ID
        /// </summary>
        /// <returns></returns>
        private static string GetMaxQuestionId(QuestionStoreDac store)
        {
            string sql = "select max(QuesId) from Store_Questions";

            // Returns the largest QuesId in the given store's Store_Questions as text.
            return store.ExecuteScalar(sql).ToString();
        } 

        /// <summary>
        /// 验证题库是否被试卷模板所引用
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        private static bool IsInUsed(string storeId)
        {
            // A store referenced by any Mode_List row counts as in use, and DelStore then refuses
            // to delete it.
            string sql = "select count(*) from Mode_List where StoreId = '" + EscapeSql(storeId) + "'";
            object count = UniDac.ExecuteScalar(sql);

            return Func.ConvertToInt32(count.ToString()) > 0;
        }
        #region ---辅助函数-----
        /// <summary>
        /// 创建文件目录
        /// </summary>
        /// <param name="path"></param>
        private static void CreateDir(string path)
        {
            // Directory.CreateDirectory also creates missing parent folders and does nothing when
            // the folder already exists.
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="path"></param>
        private static void CreateFile(string path)
        {
            // Creates the parent folder, taken as the text before the last backslash, then the
            // file; File.Create truncates an existing file, so both branches leave an empty file.
            // A path without a backslash makes Substring throw.
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(path.Substring(0, path.LastIndexOf("\\")));
                File.Create(path);
            }
            else
                File.Create(path);
        }
        #endregion --------------
        /// <summary>
        /// 新增系统题库
        /// </summary>
        /// <returns></returns>
        public static string CreateSystemStore()
        {
            try
            {
                //向题库列表插入新记录
                int rut = UniDac.ExecCommand(string.Format("insert into Store_List(StoreId,StoreName,CreateDate,FileName) values('1','系统题库','{0}','')",
                    DateTime.Now.ToString("yyyy-MM-dd")));

                // The store_1 material folder is only created when the insert added a row, yet OK
                // is returned either way.
                if (rut > 0)
                {
                    string path = Application.StartupPath + "\\Material\\store_1";
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                // Exceptions come back as their message text instead of OK, so callers compare the
                // result with OK.
                return ex.Message;
            }
        }

        /// <summary>
        /// 新增题库
        /// </summary>
        /// <returns></returns>
        public static string CreateNewStore(string userId)
        {
            //数据采用了SQL Server
            if (SysEnv.DataSourse.ToUpper() == "SQLSERVER")
            {
                // The branches return different things: the SQL Server path gives the database
                // name or an empty string, the SQLite path gives OK or an exception message.
                return CreateSqlserverStore(userId);
            }
            else
            {
                return CreateSQLiteStore(userId);
            }
        }

        /// <summary>
        /// 创建SQL Server数据库文件
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        private static string CreateSqlserverStore(string UserId)
        {
            try
            {
                string storeId = GenNewStoreId();
                string storeName = "新题库" + storeId;
                string fileName = "QuestionStore_" + storeId;
                //题库文件             
                string curPath = Application.StartupPath;
                //题库素材文件夹
                string docPath = curPath + "\\Material\\store_" + storeId;
                //创建文件和文件夹
                if (UniDac.ExecCommand("create database " + fileName) == -1)
                {
                    // The tables are only built when the create database command returned -1;
                    // otherwise the method goes straight to the folder and the Store_List row.
                    QuestionStoreDac store = new QuestionStoreDac(fileName);
                    // Five tables are created in the new database, each with a clustered primary
                    // key; the IDENTITY columns number rows from 1.
                    string sql = @"CREATE TABLE [Store_KownPoint]([DM] [nvarchar](1) COLLATE Chinese_PRC_CI_AS NOT NULL,[MC] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL, CONSTRAINT [PK_Store_KownPoint] PRIMARY KEY CLUSTERED (	[DM] ASC)WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]) ON [PRIMARY]";
                    store.ExecCommand(sql);

                    sql = @"CREATE TABLE [Store_Questions](
	                            [QuesId] [int] IDENTITY(1,1) NOT NULL,
	                            [Descript] [nvarchar](500) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Content] [nvarchar](500) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option1] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option2] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option3] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option4] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option5] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Option6] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [QuesType] [nvarchar](1) COLLATE Chinese_PRC_CI_AS NULL,
	                            [KnowRange] [nvarchar](2) COLLATE Chinese_PRC_CI_AS NULL,
	                            [EasyLevel] [nvarchar](1) COLLATE Chinese_PRC_CI_AS NULL,
	                            [imagePath] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [QuesKey] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
                             CONSTRAINT [PK_Store_Questions] PRIMARY KEY CLUSTERED 
                            (
	                            [QuesId] ASC
                            )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                            ) ON [PRIMARY]";
                    store.ExecCommand(sql);

                    sql = @"CREATE TABLE [Store_OprateStep](
	                            [Id] [int] IDENTITY(1,1) NOT NULL,
	                            [QuesId] [int] NULL,
	                            [StepDescript] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [OprateCode] [int] NULL,
	                            [Param1] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param2] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param3] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param4] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param5] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param6] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param7] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [Param8] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [HasScore] [int] NULL,
                             CONSTRAINT [PK_Store_OprateStep] PRIMARY KEY CLUSTERED 
                            (
	                            [Id] ASC
                            )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                            ) ON [PRIMARY]";
                    store.ExecCommand(sql);

                    sql = @"CREATE TABLE [Paper_List](
	                            [PaperId] [int] IDENTITY(1,1) NOT NULL,
	                            [PaperName] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [ModeId] [nvarchar](36) COLLATE Chinese_PRC_CI_AS NULL,
	                            [StoreId] [nvarchar](60) COLLATE Chinese_PRC_CI_AS NULL,
	                            [KownRange] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [TotalScore] [int] NULL,
                             CONSTRAINT [PK_Paper_List] PRIMARY KEY CLUSTERED 
                            (
	                            [PaperId] ASC
                            )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                            ) ON [PRIMARY]";
                    store.ExecCommand(sql);

                    sql = @"CREATE TABLE [Paper_Questions](
	                            [ID] [int] IDENTITY(1,1) NOT NULL,
	                            [PaperId] [int] NULL,
	                            [QuesType] [nvarchar](1) COLLATE Chinese_PRC_CI_AS NULL,
	                            [OrderId] [int] NULL,
	                            [QuesId] [int] NULL,
	                            [Score] [int] NULL,
                             CONSTRAINT [PK_Paper_Questions] PRIMARY KEY CLUSTERED 
                            (
	                            [ID] ASC
                            )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                            ) ON [PRIMARY]";
                    store.ExecCommand(sql);

                    // The store connection is closed before the copy, which runs through UniDac
                    // with three-part names to fill the new Store_KownPoint with every row of
                    // WelrovoExam's Store_KownPoint.
                    store.Close();
                    UniDac.ExecCommand("insert into " + fileName + "..Store_KownPoint select * from WelrovoExam..Store_KownPoint");
                }

                if (!Directory.Exists(docPath)) Directory.CreateDirectory(docPath);

                //向题库列表插入新记录
                UniDac.ExecCommand(string.Format("insert into Store_List(StoreId,StoreName,CreateDate,FileName,Discript) values('{0}','{1}','{2}','{3}','{4}')",
                    storeId, storeName, DateTime.Now.ToString("yyyy-MM-dd"), fileName, EscapeSql(UserId)));
                // The database name returned here is also what Store_List keeps as FileName, with
                // the user id in Discript; any exception returns an empty string and keeps
                // whatever was created before it.
                return fileName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 创建SQLite数据库文件
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        private static string CreateSQLiteStore(string UserId)
        {
            try
            {
                string storeId = GenNewStoreId();
                string storeName = "新题库" + storeId;
                string fileName = "QuestionStore_" + storeId;
                //题库文件             
                string curPath = Application.StartupPath;
                //题库素材文件夹
                string docPath = curPath + "\\Material\\store_" + storeId;
                //题库数据文件名
                string storeFileName = curPath + "\\data\\" + fileName + ".db";
                //创建文件和文件夹
                {
                    // The data file is data\QuestionStore_{id}.db under the application folder,
                    // e.g. id 5 gives data\QuestionStore_5.db; SQLiteStore.CreateNewStore builds
                    // its contents, and the braces only scope the store variable.
                    SQLiteStore store = new SQLiteStore(storeFileName);
                    store.CreateNewStore();
                }
                if (!Directory.Exists(docPath)) Directory.CreateDirectory(docPath);

                //向题库列表插入新记录
                UniDac.ExecCommand(string.Format("insert into Store_List(StoreId,StoreName,CreateDate,FileName,Discript) values('{0}','{1}','{2}','{3}','{4}')",
                    storeId, storeName, DateTime.Now.ToString("yyyy-MM-dd"), EscapeSql(storeFileName), EscapeSql(UserId)));
                // Store_List now holds the full .db path as FileName, whereas the SQL Server
                // branch stores only the database name.
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 创建不带数据的空包题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public static string CreateNudeStore(string storeId)
        {
            try
            {
                // Builds the same data file and material folder as CreateSQLiteStore for an id the
                // caller supplies, but adds no Store_List row and uses SQLite whatever
                // SysEnv.DataSourse says.
                string fileName = "QuestionStore_" + storeId;
                //题库文件             
                string curPath = Application.StartupPath;
                //题库素材文件夹
                string docPath = curPath + "\\Material\\store_" + storeId;
                //题库数据文件名
                string storeFileName = curPath + "\\data\\" + fileName + ".db";
                //创建文件和文件夹
                {
                    SQLiteStore store = new SQLiteStore(storeFileName);
                    store.CreateNewStore();
                }
                if (!Directory.Exists(docPath)) Directory.CreateDirectory(docPath);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 附加题库
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        public static string AttachStore(string storeName)
        {
            #region 向题库列表插入新记录
            // Only registers a row: the data\store_{id}.db file named in it is neither created nor
            // copied here, and this store_{id} naming differs from the QuestionStore_{id} files
            // the creating methods write.
            string storeId = GenNewStoreId();
            string storeFileName = Application.StartupPath + "\\data\\store_" + storeId + ".db";
            string docFolder = Application.StartupPath + "\\Material\\store_" + storeId;

            string sql = string.Format("insert into Store_List(StoreId,StoreName,CreateDate,FileName) values('{0}','{1}','{2}','{3}')",
                storeId, EscapeSql(storeName), DateTime.Now.ToString("yyyy-MM-dd"), EscapeSql(storeFileName));
            #endregion

            try
            {
                UniDac.ExecCommand(sql);
                // Gives the new id, or an empty string if the insert throws.
                return storeId;
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        ///  复制题目
        /// </summary>
        /// <param name="sourceStoreId"></param>
        /// <param name="targetStoreId"></param>
        public static string CopyStore(string sourceStoreId, string targetStoreId)
        {
            try
            {
                // QuesId is left out of the select, so imported rows do not carry the source ids;
                // only Store_Questions is copied.
                string cmdSelect = @"select Descript,Content,Option1,Option2,Option3,Option4,Option5,Option6,QuesType,KnowRange,EasyLevel,[imagePath],[QuesKey] from Store_Questions";
                QuestionStoreDac copyfromStore = new QuestionStoreDac(sourceStoreId);
                DataSet ds = copyfromStore.ExecuteQuery(cmdSelect, "Store_Questions");

                QuestionStoreDac copyToStore = new QuestionStoreDac(targetStoreId);
                // ImportInto writes the rows of the first result table into the target store's
                // Store_Questions.
                copyToStore.ImportInto(ds.Tables[0],"Store_Questions");

                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        ///  引入题库数据
        /// </summary>
        /// <param name="storeFileName"></param>
        public static string IncludeStore(string storeName, string storeFileName, string docFolder)
        {
            #region 向题库列表插入新记录

            string storeId = GenNewStoreId();
            int sameCount = getStoreSameNameCount(storeName);
            // A name already in use as a prefix gets the match count appended, e.g. importing Math
            // when only Math exists gives Math1.
            if (sameCount > 0) storeName += sameCount.ToString();

            // The copy keeps the source extension, e.g. C:\in\math.db with id 7 becomes
            // Data\store_7.db under the application folder; a source name with no dot makes
            // Substring throw here, outside the try.
            string storeFileFullName = Application.StartupPath + "\\Data\\store_" + storeId + storeFileName.Substring(storeFileName.LastIndexOf('.'));
            string docFolderFullName = Application.StartupPath + "\\Material\\store_" + storeId;

            #endregion

            #region 复制题库数据到当前程序目录
            try
            {
                // When the source already is the target path nothing is copied; otherwise an
                // existing target file is overwritten.
                if (storeFileName != storeFileFullName)
                {
                    File.Copy(storeFileName, storeFileFullName, true);
                }
                if (docFolder != docFolderFullName)
                {
                    // An existing target folder is deleted first, so the copy starts from an empty
                    // folder.
                    if (Directory.Exists(docFolderFullName)) Directory.Delete(docFolderFullName, true);

                    FileSystemHelper.CopyDir(docFolder, docFolderFullName);
                }

                string sql = string.Format("insert into Store_List(StoreId,StoreName,CreateDate,FileName) values('{0}','{1}','{2}','{3}')",
                storeId, EscapeSql(storeName), DateTime.Now.ToString("yyyy-MM-dd"), EscapeSql(storeFileFullName));

                // The registry row is only inserted after both copies succeed; on failure an empty
                // string is returned and files copied so far stay.
                UniDac.ExecCommand(sql);
                return storeId;
            }
            catch (Exception)
            {
                return "";
            }
            #endregion

        }

        /// <summary>
        /// 备份下载题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="storeFile"></param>
        /// <param name="backFile"></param>
        public static void BackupStore(string storeId, string storeFile, string backFile)
        {
            string path = Application.StartupPath + "\\Material\\store_" + storeId;
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            // The data file is copied into the store's material folder so that one compression of
            // that folder puts materials and data into backFile; the temporary copy is then
            // deleted. No exception is caught here.
            File.Copy(storeFile, path + "\\" + Path.GetFileName(storeFile), true);
            FileSystemHelper.Compress(path, backFile);

            FileSystemHelper.DeleteFile(path + "\\" + Path.GetFileName(storeFile));

        }

        /// <summary>
        /// 还原题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="backFile"></param>
        /// <param name="storeFile"></param>
        public static void Restore(string storeId, string backFile, string storeFile)
        {
            try
            {
                QuestionStoreDac store = new QuestionStoreDac(backFile);
                // Querying Store_Questions checks that backFile opens as a store; if that check
                // throws, the catch leaves storeFile untouched and nothing is reported.
                Object obj = store.ExecuteScalar("select 1 from Store_Questions");
                store.Close();

                // storeFile is deleted and the backup moved into its place, so backFile no longer
                // exists afterwards.
                File.Delete(storeFile);
                File.Move(backFile, storeFile);
            }
            catch
            {
                //文件损坏
            }
        }

        /// <summary>
        /// 删除题库
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <param name="storeFileName">题库文件名称</param>
        public static string DelStore(string storeId, string storeFileName)
        {
            try
            {
                // A store referenced by Mode_List is refused with a message before anything is
                // deleted.
                if (IsInUsed(storeId))
                {
                    return "题库已被试卷模板引用，不允许删除。";
                }

                //先删除题库数据文件。
                if (SysEnv.DataSourse.ToUpper() == "SQLSERVER")
                {
                    // 删除题库数据库
                    UniDac.ExecCommand("drop database " + storeFileName);
                }
                else
                {
                    // The data is removed before the Store_List row, so if removal throws, the row
                    // stays and the exception message is returned; the material folder is not
                    // removed.
                    FileSystemHelper.DeleteFile(storeFileName);
                }

                //删除数据表中的数据行
                UniDac.ExecCommand("delete from Store_List where StoreId = '" + EscapeSql(storeId) + "'");

                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// 备份数据库（仅限非SQL Server数据源）
        /// </summary>
        /// <param name="dbfile"></param>
        /// <returns>备份文件名，失败时为空</returns>
        public static string BackupDatabase(string dbfile)
        {
            // Only non-SQL Server sources are backed up: the whole Data folder is compressed into
            // TEMP\DataBackup.rar, replacing an earlier one, and its path is returned; SQL Server
            // or any failure gives an empty string.
            if (SysEnv.DataSourse.ToUpper() != "SQLSERVER")
            {
                try
                {
                    string dataPath = Application.StartupPath + "\\Data";
                    string backupFile = Application.StartupPath + "\\TEMP\\DataBackup.rar";
                    if (File.Exists(backupFile)) File.Delete(backupFile);

                    FileSystemHelper.Compress(dataPath, backupFile);
                    return backupFile;
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="backupfile"></param>
        /// <param name="dbfile"></param>
        /// <returns></returns>
        public static string RestoreDatabase(string backupfile, string dbfile)
        {
            if (File.Exists(backupfile))
            {
                try
                {
                    // The archive is unpacked into the application folder itself; a missing backup
                    // file returns a message instead of OK.
                    FileSystemHelper.DeCompress(backupfile, Application.StartupPath);
                    return "OK";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                return "文件上传失败。";
            }
        }
    }
}
