/*
 * Copies real-estate rows ("inmuebles") from a SQL Server Compact database into a Visual FoxPro
 * table, and unpacks a received ARJ archive into the same working folder. EnviaInmueble rebuilds
 * sismue\Inmuecopi.dbf/.fpt from the V_Inmueble template and empties it with a FoxPro script. It
 * then reads the selected rows in idnroreg order and inserts each one through the VFP OLE DB
 * provider, stepping the progress bar once per row. It returns a Spanish summary that compares the
 * rows written with the expected count. CargaDatosEnvio deletes any existing Inmuecopi files in
 * that folder and then extracts the chosen archive there with arj.exe.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Data.OleDb;
using WFInventario;

namespace WFInventario
{
	public class ClEnviaInmueble
	{
		/// <summary>
		/// Progress bar supplied by the caller; EnviaInmueble advances it by one PerformStep for
		/// each inserted row.
		/// </summary>
		private System.Windows.Forms.ProgressBar barra;
		/// <summary>
		/// Connection to the sismue folder through the VFP OLE DB provider. EnviaInmueble opens it,
		/// and its finally block closes and disposes it whether the copy succeeds or fails.
		/// </summary>
		private OleDbConnection conDBF_VFP =  null;
		private OleDbCommand OleDb_CMD = null;

		private SqlCeCommand cmd = null;
		/// <summary>
		/// Reader over the SQL Server Compact SELECT; record below is the same object seen through
		/// IDataRecord.
		/// </summary>
		private SqlCeDataReader custReader = null;
		private System.Data.IDataRecord record = null;
		/// <summary>
		/// Result text of EnviaInmueble. Either catch block replaces "OK" with "NO " plus the last
		/// row number read, and only a value still equal to "OK" is turned into the record-count
		/// summary.
		/// </summary>
		private string final = "OK";
		private string folder = "";
		private string folder_DBF = "";
		/// <summary>
		/// Number of rows read and inserted. It drives both the 980-row reconnect check and the
		/// final comparison with cuantos.
		/// </summary>
		private int registros = 0;
		/// <summary>
		/// The INSERT is kept in a field rather than a local so the OleDbException handler can show
		/// the last statement built.
		/// </summary>
		private string vfpInsert = "";
		private ClAdaptaTXT CATXT = new ClAdaptaTXT();

		/// <summary>
		/// Only stores the progress bar; no connection or file is touched until EnviaInmueble runs.
		/// </summary>
		public ClEnviaInmueble(System.Windows.Forms.ProgressBar barra)
		{
			this.barra = barra;
		}
		/// <summary>
		/// Copies the rows that match donde into Inmuecopi and returns "OK"-derived summary text,
		/// or "NO n" on failure. cuantos is only used to compare against the rows written, and
		/// flAdm changes how marca is computed.
		/// </summary>
		public string EnviaInmueble(SqlCeConnection conex, string donde, int cuantos, bool flAdm)
		{
			int nroreg = 0;
			string fech_movi;
			int marca;
			string mod_alta;
			string nat_juri;
			string resp_leg;
			string numero;
			string fech_num;
			string num_escrit;
			string fech_escrit;
			string num_domi;
			string tomo;
			string folio;
			string dpt_reg;
			string dpto_regi;
			string fech_inscr;
			string fech_incor;
			string da;
			string caracter;
			string juris;
			string subjuris;
			string entidad;
			string programa;
			string subprog;
			string proyecto;
			string actividad;
			string obra;
			string finalidad;
			string funcion;
			string fue_fin;
			string subfue;
			string inciso;
			string principal;
			string parcial;
			string subpar;
			string depto;
			string ubic_geo;
			string nroparprov;
			string plamenprov;
			string nroparmuni;
			string plamuni;
			string ofi_rec;
			string dpt;
			string dist;
			string distrito;
			string seccion;
			string planta;
			string ciu;
			string ciudad;
			string ubic_parce;
			string poseedor;
			string titular_2;
			string domicilio;
			string grupo;
			string subgrupo;
			string clase_const;
			string pisos;
			string medidas;
			string lim_lindero;
			string sup_terreno;
			string sup_edificio;
			string destino;
			string aval_oper;
			string val_terreno;
			string val_edificio;
			string fech_mejora;
			string tipo_mejora;
			string valor_mejora;
			string superficie;
			string observaciones;
			string motivo_baja;
			string fl_baja;
			
			this.folder = System.AppDomain.CurrentDomain.BaseDirectory;
			this.folder_DBF = this.folder + "sismue";

			try
			{
				// The .dbf and its .fpt memo file are copied as a pair, because the FoxPro table
				// needs both files to open.
				string source = AppDomain.CurrentDomain.BaseDirectory + "sismue\\V_Inmueble.dbf";
				string sourceMemo = AppDomain.CurrentDomain.BaseDirectory + "sismue\\V_Inmueble.fpt";

				string dest = AppDomain.CurrentDomain.BaseDirectory + "sismue\\Inmuecopi.dbf";
				string destMemo = AppDomain.CurrentDomain.BaseDirectory + "sismue\\Inmuecopi.fpt";

				FileInfo fileDbf = new FileInfo(source);
				FileInfo fileMemo = new FileInfo(sourceMemo);

				// Any previous copy has its attributes reset to Normal before deletion, because
				// File.Delete throws on a read-only file. It is then removed because
				// FileInfo.CopyTo without overwrite throws if the destination exists.
				if (File.Exists(dest))
				{
					File.SetAttributes(dest,FileAttributes.Normal);
					File.Delete(dest);	
				}
				if (File.Exists(destMemo))
				{
					File.SetAttributes(destMemo,FileAttributes.Normal);
					File.Delete(destMemo);	
				}

				fileDbf.CopyTo(dest);
				fileMemo.CopyTo(destMemo);

                // Data Source is the folder, not a file, so each free table in sismue is addressed
                // by name, as Inmuecopi is below.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
				conDBF_VFP.Open();
				OleDb_CMD = new OleDbCommand();
			
				// Carriage return plus line feed separates the FoxPro commands of the script.
				string CR = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
				// PACK needs the table open exclusively. The script therefore opens Inmuecopi
				// exclusively, marks every row deleted and packs it to remove them physically,
				// then turns exclusive mode off and closes the table with a bare USE.
				string sScript = "SET EXCLUSIVE ON " + CR + "USE Inmuecopi " + CR +
					"DELETE ALL" + CR + "PACK" + CR +
					"SET EXCLUSIVE OFF" + CR + "USE";
			
				// The script is run through the provider's ExecScript stored procedure, passed as
				// a single character parameter.
				OleDb_CMD.CommandType = System.Data.CommandType.StoredProcedure;
				OleDb_CMD.CommandText = "ExecScript";
            
				OleDb_CMD.Parameters.Add("myScript",  OleDbType.Char).Value = sScript;
				OleDb_CMD.Connection = conDBF_VFP;
				int iresult = OleDb_CMD.ExecuteNonQuery();
				
				// The reader below reads these columns by position from 0 to 71, so adding or
				// moving a column here means shifting every index that follows. donde is appended
				// as is before ORDER BY, so it must be empty or a complete clause such as a WHERE
				// condition.
				string sqlSelect = "SELECT idnroreg, fech_movi, marca, mod_alta, nat_juri, resp_leg, numero, fech_num, " + 
					"num_escrit, fech_escrit, num_domi, tomo, folio,  dpt_reg, dpto_regi, fech_inscr, fech_incor, da, caracter, " + 
					"juris, subjuris, entidad, programa, subprog, proyecto, actividad, obra, finalidad, funcion, fue_fin, subfue, " + 
					"inciso, principal, parcial, subpar, depto, ubic_geo, nroparprov, plamenprov, nroparmuni, plamuni, ofi_rec, dpt, " + 
					"dist, distrito, seccion, planta, ciu, ciudad, ubic_parce, poseedor, titular_2, domicilio, grupo, subgrupo, clase_const, " + 
					"pisos, medidas, lim_lindero, sup_terreno, sup_edificio, destino, aval_oper, val_terreno, val_edificio, fech_mejora, " +
					"tipo_mejora, valor_mejora, superficie, observaciones, motivo_baja, fl_baja FROM inmuebles " + donde + " order by idnroreg";
				cmd = new SqlCeCommand(sqlSelect);
				cmd.Connection = conex;
				custReader = cmd.ExecuteReader();

				// Reconnect threshold. When registros passes it, the limit moves up by 980 and the
				// VFP connection is closed and reopened. For example, row 981 finds 980 < 981,
				// sets the limit to 1960 and reconnects, and row 1961 reconnects again.
				int iTABLE = 980; 
			
				while ( custReader.Read() )
				{
					registros ++;
					if (iTABLE < registros)
					{
						iTABLE = iTABLE + 980; 
						conDBF_VFP.Close();
						conDBF_VFP.Open();
					}	

					record = custReader;

					// An empty id becomes 0; any other text goes through Convert.ToInt32, and
					// non-numeric text throws and ends the copy in the general catch.
					if (record[ 0].ToString()=="") nroreg = 0; else nroreg=Convert.ToInt32(record[ 0].ToString()); 
					// Dates become "yyyy,MM,dd" text for splicing into DATETIME(...). For example,
					// 7 March 2015 gives "2015,03,07", while an empty value gives "1899, 1, 1".
					// The text is parsed with the current culture.
					if ( record[ 1].ToString() == "") fech_movi="1899, 1, 1"; else fech_movi=Convert.ToDateTime(record[ 1].ToString()).ToString("yyyy,MM,dd"); 
					string sMarca = record[ 2].ToString();
					if (sMarca == "") marca = 0; else marca=Convert.ToInt32(sMarca); 
					// With flAdm, marca values that are empty, "-1" or "0" become 1 and any other
					// value is incremented, so "3" is written as 4. Without flAdm the parsed
					// value, or 0 when empty, is written unchanged.
					if (flAdm)
					{	
						if (((sMarca == "") || (sMarca == "-1")) || (sMarca == "0"))
							marca=1;
						else
							marca++;
					}
					mod_alta = record[ 3].ToString(); 
					nat_juri = record[ 4].ToString(); 
					resp_leg = record[ 5].ToString(); 
					numero = record[ 6].ToString(); 
					if (record[ 7].ToString() == "") fech_num="1899, 1, 1"; else fech_num=Convert.ToDateTime(record[ 7].ToString()).ToString("yyyy,MM,dd"); 
					num_escrit = record[ 8].ToString(); 
					if (record[ 9].ToString() == "") fech_escrit="1899, 1, 1"; else fech_escrit=Convert.ToDateTime(record[ 9].ToString()).ToString("yyyy,MM,dd"); 
					num_domi = record[ 10].ToString(); 
					tomo = record[ 11].ToString(); 
					folio = record[ 12].ToString(); 
					dpt_reg = record[ 13].ToString(); 
					dpto_regi = record[ 14].ToString(); 
					if (record[ 15].ToString() == "") fech_inscr="1899, 1, 1"; else fech_inscr=Convert.ToDateTime(record[ 15].ToString()).ToString("yyyy,MM,dd"); 
					if (record[ 16].ToString() == "") fech_incor="1899, 1, 1"; else fech_incor=Convert.ToDateTime(record[ 16].ToString()).ToString("yyyy,MM,dd"); 
					da = record[ 17].ToString(); 
					caracter = record[ 18].ToString(); 
					juris = record[ 19].ToString(); 
					subjuris = record[ 20].ToString(); 
					entidad = record[ 21].ToString(); 
					programa = record[ 22].ToString(); 
					subprog = record[ 23].ToString(); 
					proyecto = record[ 24].ToString(); 
					actividad = record[ 25].ToString(); 
					obra = record[ 26].ToString(); 
					finalidad = record[ 27].ToString(); 
					funcion = record[ 28].ToString(); 
					fue_fin = record[ 29].ToString(); 
					subfue = record[ 30].ToString(); 
					inciso = record[ 31].ToString(); 
					principal = record[ 32].ToString(); 
					parcial = record[ 33].ToString(); 
					subpar = record[ 34].ToString(); 
					depto = record[ 35].ToString(); 
					ubic_geo = record[ 36].ToString(); 
					nroparprov = record[ 37].ToString(); 
					plamenprov = record[ 38].ToString(); 
					nroparmuni = record[ 39].ToString(); 
					plamuni = record[ 40].ToString(); 
					ofi_rec = record[ 41].ToString(); 
					dpt = record[ 42].ToString(); 
					dist = record[ 43].ToString(); 
					distrito = record[ 44].ToString(); 
					seccion = record[ 45].ToString(); 
					planta = record[ 46].ToString(); 
					ciu = record[ 47].ToString(); 
					ciudad = record[ 48].ToString(); 
					ubic_parce = record[ 49].ToString(); 
					poseedor = record[ 50].ToString(); 
					titular_2 = record[ 51].ToString(); 
					domicilio = record[ 52].ToString(); 
					grupo = record[ 53].ToString(); 
					subgrupo = record[ 54].ToString(); 
					clase_const = record[ 55].ToString(); 
					pisos = record[ 56].ToString(); 
					medidas = record[ 57].ToString(); 
					lim_lindero = record[ 58].ToString(); 
					sup_terreno = record[ 59].ToString(); 
					sup_edificio = record[ 60].ToString(); 
					destino = record[ 61].ToString(); 
					aval_oper = record[ 62].ToString(); 
					val_terreno = record[ 63].ToString(); 
					// Empty values for the Decimal parameters are replaced with "0", so the
					// parameter never receives an empty string.
					if (val_terreno == "") val_terreno = "0";
					val_edificio = record[ 64].ToString(); 
					if (val_edificio == "") val_edificio = "0";
					if (record[ 65].ToString() == "") fech_mejora="1899, 1, 1"; 
						else fech_mejora=Convert.ToDateTime(record[ 65].ToString()).ToString("yyyy,MM,dd"); 
					tipo_mejora = record[ 66].ToString(); 
					valor_mejora = record[ 67].ToString(); 
					if (valor_mejora == "") valor_mejora = "0";
					superficie = record[ 68].ToString(); 
					observaciones = record[ 69].ToString(); 
					motivo_baja = record[ 70].ToString(); 
					// fl_baja is the only field trimmed before writing.
					fl_baja = record[71].ToString().Trim();

					// OLE DB parameters here are positional, so the order of the hl.Add calls must
					// match the order of the "?" marks. The six dates are spliced into DATETIME()
					// literals and take no parameter, so they have no hl entry. titular_2 comes
					// before poseedor in both the column list and the parameters, unlike the
					// SELECT order.
					vfpInsert = "INSERT INTO Inmuecopi "+ 
						"(nroreg, fec_movi, marca, mod_alta, nat_juri, resp_leg, numero, fec_nume, num_escrit, fec_escrit, num_domi, tomo, folio, dpt_reg, "+
						"dpto_regi, fec_inscr, fec_incor, da, caracter, juris, subjuris, entidad, programa, subprog, proyecto, actividad, obra, finalidad, "+
						"funcion, fue_fin, subfue, inciso, principal, parcial, subpar, depto, ubic_geo, nroparprov, plamenprov, nroparmuni, plamuni, ofi_rec, "+
						"dpt, dist, distrito, seccion, planta, ciu, ciudad, ubic_parce, titular_2, poseedor, domicilio, grupo, subgrupo, clas_const, pisos, "+
						"medidas, limi_linde, sup_terr, sup_edif, destino, aval_oper, val_terr, val_edif, fec_mejora, ti_mejora, val_mejora, superficie, "+
						"observa, baja, motiv_baja)VALUES (?, " +
						"DATETIME(" + fech_movi + "), ?, ?, ?, ?, ?, DATETIME(" + 
						fech_num + "), ?, DATETIME(" + 
						fech_escrit + "), ?, ?, ?, ?, " +
						"?, DATETIME(" + 
						fech_inscr + "), DATETIME(" + 
						fech_incor + "), ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, DATETIME(" + 
						fech_mejora + "), ?, ?, ?, ?, ?, ?)";

					// A new command with freshly added parameters is built for each row, since the
					// SQL text changes with that row's spliced dates.
					OleDbCommand cmdInsert = new OleDbCommand(vfpInsert);
					OleDbParameterCollection hl = cmdInsert.Parameters;
					hl.Add("nroreg",OleDbType.Integer); 
					hl["nroreg"].Value = nroreg;
					hl.Add("marca",OleDbType.Integer); 
					hl["marca"].Value = marca ;
					hl.Add("mod_alta", OleDbType.VarChar); 
					hl["mod_alta"].Value = mod_alta;
					hl.Add("nat_juri", OleDbType.VarChar); 
					hl["nat_juri"].Value = nat_juri;
					hl.Add("resp_leg", OleDbType.VarChar); 
					hl["resp_leg"].Value = resp_leg;
					hl.Add("numero", OleDbType.VarChar); 
					hl["numero"].Value = numero;
					hl.Add("num_escrit", OleDbType.VarChar); 
					hl["num_escrit"].Value = num_escrit;
					hl.Add("num_domi", OleDbType.VarChar); 
					hl["num_domi"].Value = num_domi;
					hl.Add("tomo", OleDbType.VarChar); 
					hl["tomo"].Value = tomo;
					hl.Add("folio", OleDbType.VarChar); 
					hl["folio"].Value = folio;
					hl.Add("dpt_reg", OleDbType.VarChar); 
					hl["dpt_reg"].Value = dpt_reg;
					hl.Add("dpto_regi", OleDbType.VarChar); 
					hl["dpto_regi"].Value = dpto_regi;
					hl.Add("da", OleDbType.VarChar); 
					hl["da"].Value = da;
					hl.Add("caracter", OleDbType.VarChar); 
					hl["caracter"].Value = caracter;
					hl.Add("juris", OleDbType.VarChar); 
					hl["juris"].Value =  juris;
					hl.Add("subjuris", OleDbType.VarChar); 
					hl["subjuris"].Value =  subjuris;
					hl.Add("entidad", OleDbType.VarChar); 
					hl["entidad"].Value =  entidad;
					hl.Add("programa", OleDbType.VarChar); 
					hl["programa"].Value =  programa;
					hl.Add("subprog", OleDbType.VarChar); 
					hl["subprog"].Value =  subprog;
					hl.Add("proyecto", OleDbType.VarChar); 
					hl["proyecto"].Value =  proyecto;
					hl.Add("actividad", OleDbType.VarChar); 
					hl["actividad"].Value =  actividad;
					hl.Add("obra", OleDbType.VarChar); 
					hl["obra"].Value = obra;
					hl.Add("finalidad", OleDbType.VarChar); 
					hl["finalidad"].Value = finalidad;
					hl.Add("funcion", OleDbType.VarChar); 
					hl["funcion"].Value =  funcion;
					hl.Add("fue_fin", OleDbType.VarChar); 
					hl["fue_fin"].Value =  fue_fin;
					hl.Add("subfue", OleDbType.VarChar); 
					hl["subfue"].Value =  subfue;
					hl.Add("inciso", OleDbType.VarChar); 
					hl["inciso"].Value =  inciso;
					hl.Add("principal", OleDbType.VarChar); 
					hl["principal"].Value =  principal;
					hl.Add("parcial", OleDbType.VarChar); 
					hl["parcial"].Value =  parcial;
					hl.Add("subpar", OleDbType.VarChar); 
					hl["subpar"].Value =  subpar;
					hl.Add("depto", OleDbType.VarChar); 
					hl["depto"].Value =  depto;
					hl.Add("ubic_geo", OleDbType.VarChar); 
					hl["ubic_geo"].Value =  ubic_geo;
					hl.Add("nroparprov", OleDbType.VarChar); 
					hl["nroparprov"].Value =  nroparprov;
					hl.Add("plamenprov", OleDbType.VarChar); 
					hl["plamenprov"].Value =  plamenprov;
					hl.Add("nroparmuni", OleDbType.VarChar); 
					hl["nroparmuni"].Value =  nroparmuni;
					hl.Add("plamuni", OleDbType.VarChar); 
					hl["plamuni"].Value =  plamuni;
					hl.Add("ofi_rec", OleDbType.VarChar); 
					hl["ofi_rec"].Value =  ofi_rec;
					hl.Add("dpt", OleDbType.VarChar); 
					hl["dpt"].Value =  dpt;
					hl.Add("dist", OleDbType.VarChar); 
					hl["dist"].Value =  dist;
					hl.Add("distrito", OleDbType.VarChar); 
					hl["distrito"].Value =  distrito;
					hl.Add("seccion", OleDbType.VarChar); 
					hl["seccion"].Value =  seccion;
					hl.Add("planta", OleDbType.VarChar); 
					hl["planta"].Value =  planta;
					hl.Add("ciu", OleDbType.VarChar); 
					hl["ciu"].Value =  ciu;
					hl.Add("ciudad", OleDbType.VarChar); 
					hl["ciudad"].Value =  ciudad;
					hl.Add("ubic_parce", OleDbType.VarChar); 
					hl["ubic_parce"].Value =  ubic_parce;
					hl.Add("titular_2", OleDbType.VarChar); 
					hl["titular_2"].Value = titular_2;
					hl.Add("poseedor", OleDbType.VarChar); 
					hl["poseedor"].Value = poseedor;
					hl.Add("domicilio", OleDbType.VarChar); 
					hl["domicilio"].Value =  domicilio;
					hl.Add("grupo", OleDbType.VarChar); 
					hl["grupo"].Value =  grupo;
					hl.Add("subgrupo", OleDbType.VarChar); 
					hl["subgrupo"].Value =  subgrupo;
					hl.Add("clas_const", OleDbType.VarChar); 
					hl["clas_const"].Value =  clase_const;
					hl.Add("pisos", OleDbType.VarChar); 
					hl["pisos"].Value =  pisos;
					hl.Add("medidas", OleDbType.VarChar); 
					hl["medidas"].Value =  medidas;
					hl.Add("limi_linde", OleDbType.VarChar); 
					hl["limi_linde"].Value =  lim_lindero;
					hl.Add("sup_terr", OleDbType.VarChar); 
					hl["sup_terr"].Value =  sup_terreno;
					hl.Add("sup_edif", OleDbType.VarChar); 
					hl["sup_edif"].Value =  sup_edificio;
					hl.Add("destino", OleDbType.VarChar); 
					hl["destino"].Value =  destino;
					hl.Add("aval_oper", OleDbType.VarChar); 
					hl["aval_oper"].Value =  aval_oper;
					// These three columns are declared Decimal and receive the text, with an empty
					// value sent as 0.
					hl.Add("val_terr", OleDbType.Decimal); 
					hl["val_terr"].Value =  val_terreno;
					hl.Add("val_edif", OleDbType.Decimal); 
					hl["val_edif"].Value =  val_edificio;
					hl.Add("ti_mejora", OleDbType.VarChar); 
					hl["ti_mejora"].Value = tipo_mejora;
					hl.Add("val_mejora", OleDbType.Decimal); 
					hl["val_mejora"].Value = valor_mejora;
					hl.Add("superficie", OleDbType.VarChar); 
					hl["superficie"].Value =  superficie;
					hl.Add("observa", OleDbType.VarChar); 
					hl["observa"].Value =  observaciones;
					hl.Add("baja", OleDbType.VarChar); 
					hl["baja"].Value =  fl_baja;
					hl.Add("motiv_baja", OleDbType.VarChar); 
					hl["motiv_baja"].Value =  motivo_baja;
					// The insert runs on the shared VFP connection, which the 980-row check may
					// have just reopened.
					cmdInsert.Connection = conDBF_VFP;
					cmdInsert.ExecuteNonQuery();
					barra.PerformStep();
				}
				// Once all rows are inserted, a second script releases the table so the .dbf and
				// .fpt can be used by other code.
				custReader.Close();

				OleDb_CMD = new OleDbCommand();
			
				// Opens Inmuecopi in shared mode and then closes every open table and database
				// with CLOSE DATABASES.
				sScript = "SET EXCLUSIVE OFF " + CR + "USE Inmuecopi " + CR + "CLOSE DATABASES";
			
				OleDb_CMD.CommandType = System.Data.CommandType.StoredProcedure;
				OleDb_CMD.CommandText = "ExecScript";
            
				OleDb_CMD.Parameters.Add("myScript",  OleDbType.Char).Value = sScript;
				OleDb_CMD.Connection = conDBF_VFP;
				OleDb_CMD.ExecuteNonQuery();

			}
			catch (OleDbException oleex)
			{
				// The statement shown belongs to the last row built, which is the row being
				// inserted when the insert itself fails. nroreg in the result is that row's id.
				MessageBox.Show("Error: " + 	oleex.ToString(), "Error Cargando INMUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Error);
				MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				final = "NO " + nroreg;
			}
			catch (System.Exception ex)
			{
				// Any other failure, such as a file copy or a date or number conversion, ends
				// here. The returned "NO n" carries the last id parsed, or 0 if no row was
				// reached.
				MessageBox.Show("Error: " + ex.ToString(), "Error Cargando INMUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Error);
				final = "NO " + nroreg;
			}
			finally
			{
				// Runs on both paths, so the VFP connection is released even when the copy stops
				// partway.
				if (conDBF_VFP != null)
				{
					conDBF_VFP.Close();
					conDBF_VFP.Dispose();
				}
			}
			// Builds the summary only after a complete run. For example, with cuantos 100 and 95
			// rows written the text starts "masomenos" and reports 5 fewer, 105 rows start "mal",
			// 100 rows start "bien", and 0 rows gives "MAL". The counts use "#,##0" grouping from
			// the current culture.
			if (final=="OK")
			{
				if (registros > 0) 
				{
					final = ", los registros grabados son " + registros.ToString("#,##0");
					if (registros < cuantos)
						final = "masomenos"+ final + ", pero hay una diferencia de " + (cuantos-registros).ToString("#,##0") + " registros menos grabados que los sugeridos ...";
					else 
						if (registros > cuantos)
							final = "mal" + final + ", pero hay una diferencia de " + (registros-cuantos).ToString("#,##0") + " registros mas grabados que los sugeridos, esto es raro ...";
					else
							final = "bien" + final;
				}
				else final = "MAL por que no grabo nada ***";
			}
			return final;
		}	
		/// <summary>
		/// Brings a received archive into sismue and extracts it there, returning "V" on success
		/// and "F" when the source file is missing or the extractor cannot be started. When que is
		/// "V", carpeta_arj is taken as the full path of the archive; any other value joins
		/// carpeta_arj and archivo_arj.
		/// </summary>
		public string CargaDatosEnvio(SqlCeConnection conex, string carpeta_arj, string archivo_arj, string que)
		{
			string final = "V";
			string nombre_aux = "";

			//Con esto tomo la ruta donde está mi aplicación...
			string RUTA = AppDomain.CurrentDomain.BaseDirectory;
			string RUTA_tmp = RUTA + "sismue"; // sin la barra final, que Mono no traduce en la carpeta de trabajo
			// Working copy of the archive inside sismue, where arj.exe is run and from where the
			// copy is deleted afterward.
			string nombre_arj = RUTA + @"sismue\" + archivo_arj;


			if (que == "V")
				nombre_aux = carpeta_arj;
			else
				nombre_aux = carpeta_arj + @"\" + archivo_arj;

			// The same table and memo names that EnviaInmueble fills; they are deleted before
			// extraction, so any Inmuecopi files present afterward come from the archive.
			string Arc_dbf = "Inmuecopi.dbf"; 
			string Arc_fpt = "Inmuecopi.fpt"; 

			string Arc_dbfR = RUTA+ @"sismue\" + Arc_dbf;
			string Arc_fptR = RUTA+ @"sismue\" + Arc_fpt;

			try
			{
				// Existence is checked on the source path only; nothing is copied or extracted if
				// it is missing.
				if (File.Exists(nombre_aux))
				{	
					//Copia el archivo ARJ al temporal ...
					if (File.Exists(nombre_arj))
					{	
						File.SetAttributes(nombre_arj,FileAttributes.Normal);
						File.Delete(nombre_arj);	
					}
					// Copy with overwrite. The earlier delete also clears a read-only attribute
					// that would otherwise block the overwrite.
					File.Copy(nombre_aux, nombre_arj, true);

					if (File.Exists(Arc_dbfR))
					{	
						File.SetAttributes(Arc_dbfR,FileAttributes.Normal);
						File.Delete(Arc_dbfR);	
					}
					if (File.Exists(Arc_fptR))
					{	
						File.SetAttributes(Arc_fptR,FileAttributes.Normal);
						File.Delete(Arc_fptR);	
					}
						

					// Runs arj.exe hidden, with no shell and no console window, in sismue, so the
					// bare archive name in the arguments resolves against that folder.
					ProcessStartInfo startInformation = new ProcessStartInfo();
					startInformation.CreateNoWindow = true;
					startInformation.UseShellExecute = false;
					startInformation.WorkingDirectory = RUTA_tmp;
					// "e" extracts the files without their stored paths, and "-y" answers yes to
					// every prompt, so overwrites never wait for input on the hidden window.
					string comandoWinRar = @"e " + archivo_arj + " -y";
					startInformation.Arguments = comandoWinRar;
					startInformation.WindowStyle = ProcessWindowStyle.Hidden;
					startInformation.ErrorDialog = true;
					startInformation.FileName = @"arj.exe";

					// Waits for the extractor to exit so the archive copy is not deleted while
					// still in use. The exit code is not checked.
					using (Process process = Process.Start(startInformation))
					{
						process.WaitForExit();
					}

					// Removes the temporary archive copy after extraction, clearing its attributes
					// first for the same read-only reason as above.
					File.SetAttributes(nombre_arj,FileAttributes.Normal);
					File.Delete(nombre_arj);	
				}
				else
				{
					MessageBox.Show("No hay se encontró el archivo de datos " + archivo_arj + " en la carpeta especificada, intente nuevamente", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					final="F";
				}
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				final="F";
			}
			return final;
		}
	}
}
