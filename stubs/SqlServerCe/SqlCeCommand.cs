// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Each statement is translated (SqlTranslator), run in SQLite and, for queries, read to the end
// at once, so no SQLite statement stays open while the program runs other commands on the same
// connection (it keeps readers open).
using System;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private string commandText = "";

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is kept but never read: Build always runs CommandText as SQL, so
        /// TableDirect, which the real SqlCeCommand uses to open a table by name, is not honoured
        /// here.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }

        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>
        /// No transaction is bound: the base Transaction reads as null and assignments are dropped,
        /// and the Transaction property below is only stored, whereas the real SqlCeCommand runs
        /// inside the SqlCeTransaction it is given.
        /// </summary>
        protected override DbTransaction DbTransaction { get { return null; } set { } }
        public new SqlCeTransaction Transaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        public new SqlCeParameter CreateParameter() { return new SqlCeParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public override int ExecuteNonQuery()
        {
            Translation tr;
            using (SqliteCommand cmd = Build(out tr))
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw SqlCeException.From(e, commandText); }
                finally { if (tr.ChangesSchema) connection.Schema.Invalidate(); }
            }
        }

        public override object ExecuteScalar()
        {
            SqlCeDataReader r = Execute(CommandBehavior.Default, 1);
            object v = r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
            r.Close();
            return v;
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return Execute(behavior, int.MaxValue);
        }

        private SqlCeDataReader Execute(CommandBehavior behavior, int maxRows)
        {
            Translation tr;
            SqlCeDataReader result;
            using (SqliteCommand cmd = Build(out tr))
            {
                try
                {
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        result = SqlCeDataReader.Load(r, tr.ResultTypes, maxRows);
                }
                catch (SqliteException e) { throw SqlCeException.From(e, commandText); }
                finally { if (tr.ChangesSchema) connection.Schema.Invalidate(); }
            }
            if ((behavior & CommandBehavior.CloseConnection) != 0) result.OnClose = connection.Close;
            return result;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        private bool ParamIsNumber(string name)
        {
            int i = parameters.IndexOf(name);
            object v = i < 0 ? null : parameters[i].Value;
            return v is int || v is long || v is short || v is decimal || v is double || v is float || v is byte;
        }

        private SqliteCommand Build(out Translation tr)
        {
            if (connection == null) throw new InvalidOperationException("The command has no Connection.");
            SqliteConnection c = connection.Sqlite;
            try { tr = SqlTranslator.Translate(commandText, connection.Schema, ParamIsNumber); }
            catch (SqliteException e) { throw SqlCeException.From(e, commandText); }
            SqliteCommand cmd = new SqliteCommand(tr.Sql, c);
            for (int i = 0; i < tr.ParamNames.Count; i++)
            {
                int at = parameters.IndexOf(tr.ParamNames[i]);
                if (at < 0)
                {
                    cmd.Dispose();
                    throw new SqlCeException("The parameter @" + tr.ParamNames[i] + " was not supplied. [ SQL = " + commandText.Trim() + " ]",
                                             25002, SqlCeException.E_COMMAND);
                }
                cmd.Parameters.Add(new SqliteParameter("@p" + i, parameters[at].SqliteValue()));
            }
            return cmd;
        }
    }
}
