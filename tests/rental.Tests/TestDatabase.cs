using System;
using System.IO;
using System.Windows.Forms;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.Security;
using Message = SeasonWorkshopCore.General.Message;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace rental.Tests
{
    /// <summary>A fresh database made by the start from the schema, signed in as admin; questions answered OK.</summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Builds a new database file in the temp folder and points the static Common state at it.
        /// It signs in user 1 and makes every question answer OK. Call it before Insert, since
        /// Insert runs through Common.DBController.
        /// </summary>
        public static DBController Create()
        {
            // A new Guid in the file name gives each call its own file, so tests never share rows.
            DatabaseInfo _Info = new DatabaseInfo { Type = DatabaseType.VistaDB.ToString(), Server = Path.Combine(Path.GetTempPath(), "rental-" + Guid.NewGuid().ToString("N") + ".vdb3"), Database = "memdb_feeshipping", User = "", Password = "" };
            Program.CreateDatabase(_Info);
            // The file is deleted only when the process exits, not after each test.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(_Info.Server);
            DBController _Controller = new DBController();
            _Controller.Init(_Info);
            Common.DBController = _Controller;
            Common.LoginUser = new User { ID = 1, Login = "admin", Name = "admin" };
            Common.LoginUserSecurity.Clear();
            // Reset to null so no mapping table from an earlier call carries over.
            rental.Master.DB.Helper.MappingDataTable = null;
            // Prompts return OK for any text and type, so no dialog blocks a test.
            Message.Answer = (pText, pType) => DialogResult.OK;
            return _Controller;
        }

        public static long Insert(string pSql)
        {
            CommandInfo _Info = new CommandInfo(pSql, CommandType.Text, true);
            // A failed statement throws with the controller's error message instead of returning
            // an ID.
            if (!Common.DBController.Execute(_Info)) throw new Exception(_Info.ErrorMessage);
            return _Info.ResultAutoID;
        }
    }
}
