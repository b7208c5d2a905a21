/*
 * Validates two installer wizard pages and writes the configuration files they feed.
 * panelIBMConfig_Confirm checks the connection fields (port, server address, node name, password),
 * writes dsmtmp.opt from them, sets the storage type in docave-media.properties, makes sure the
 * trace log exists, then runs dsm.bat with the password. When the script reports success, or the
 * user accepts its warning, it calls SaveDsm to merge the fields into dsm.opt.
 * panelSQLConfig_Confirm checks the database fields, confirms both named databases exist through
 * the SQL Server master catalog, rewrites docave-sp.properties with host, user, password and jTDS
 * URLs, then runs connect.bat. The string field ComboBox carries the chosen communication method
 * between the option-file writers, and each method returns false as soon as a step it treats as
 * fatal fails.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.ServiceProcess;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace ElbeTix
{
	public partial class GaldaLorInstall : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when the enabled fields pass their checks, dsmtmp.opt is written, and
		/// dsm.bat's standard error is exactly "success\r\n" or is a warning the user accepts.
		/// Disabled boxes are skipped, so their text, even empty, still goes into the option files.
		/// </summary>
		private bool panelIBMConfig_Confirm()
		{

			if(panelIBMConfig_TB_TCPPort.Enabled)
			{
				if(panelIBMConfig_TB_TCPPort.Text=="")
				{
					MessageBox.Show("Tcpport is  empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_TCPPort.Focus();
					return false;
				}
				
				if(!NetGetParameter.IsNum(panelIBMConfig_TB_TCPPort.Text.Trim()))
				{
					MessageBox.Show("Tcpport must be 1-65535 number", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_TCPPort.Focus();
					return false;
				}

				// The TryParse check limits the port to 1..65535, so text such as "0" or "70000"
				// is rejected here with the same message as the IsNum check above.
				if(!int.TryParse(panelIBMConfig_TB_TCPPort.Text.Trim(), out int tcpPort) || tcpPort < 1 || tcpPort > 65535)
				{
					MessageBox.Show("Tcpport must be 1-65535 number", "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_TCPPort.Focus();
					return false;
				}
			}

			if(panelIBMConfig_TB_TCPSevAdd.Enabled)
			{
				if(panelIBMConfig_TB_TCPSevAdd.Text=="")
				{
					MessageBox.Show("Tcpserveraddress is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_TCPSevAdd.Focus();
					return false;
				}
			}

			if(panelIBMConfig_TB_NodeName.Enabled)
			{
				if(panelIBMConfig_TB_NodeName.Text=="")
				{
					MessageBox.Show("Nodename is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_NodeName.Focus();
					return false;
				}
			}

			if(panelIBMConfig_TB_Password.Enabled)
			{
				if(panelIBMConfig_TB_Password.Text=="")
				{
					MessageBox.Show("Password is empty", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelIBMConfig_TB_Password.Focus();
					return false;
				}
			}

			// mylog must already be set at this point; in this file it is assigned at the start of
			// panelSQLConfig_Confirm.
			mylog.WriteEntry("Enter IBM Test");
			//write dsmtmp.opt file
			string path=NetGetParameter.installpath();
			// Both branches write the same lines to dsmtmp.opt and overwrite any earlier copy
			// (append is false); the else branch only creates the dsm folder first.
			if(Directory.Exists(path+"\\DocBribeliaMedia\\dsm"))
			{
				StreamWriter dsmtmpstream=new StreamWriter(path+"\\DocBribeliaMedia\\dsm\\dsmtmp.opt",false);
				ArrayList dsmtmpcontent=new ArrayList();
				try
				{
					// The last checked of the three radio buttons wins. If none is checked,
					// ComboBox keeps whatever value it already held.
					if(panelIBMConfig_RB_TCPIP.Checked)
						ComboBox="TCPIP";
					if(panelIBMConfig_RB_SHAREDMEM.Checked)
						ComboBox="SHAREDMEM";
					if(panelIBMConfig_RB_NAMEDPIPES.Checked)
						ComboBox="NAMEDPIPES";
					string filecontent="";
					filecontent="passwordaccess generate";
					dsmtmpcontent.Add(filecontent);
					filecontent="commmethod "+ComboBox;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpport "+panelIBMConfig_TB_TCPPort.Text;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpserveraddress "+panelIBMConfig_TB_TCPSevAdd.Text;
					dsmtmpcontent.Add(filecontent);
					// The empty string becomes a blank line between the server address and the
					// node name.
					filecontent="";
					dsmtmpcontent.Add(filecontent);
					filecontent="nodename "+panelIBMConfig_TB_NodeName.Text;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpbuffsize 65";
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpnodelay yes";
					dsmtmpcontent.Add(filecontent);

					// For node name "NODE1" this line reads
					// "*DocBribelia.FileSpace=NODE1_DocBribelia".
					filecontent="*DocBribelia.FileSpace="+panelIBMConfig_TB_NodeName.Text+"_DocBribelia";
					dsmtmpcontent.Add(filecontent);
					filecontent="*DocBribelia.FileSpace.Capacity=1";
					dsmtmpcontent.Add(filecontent);
					filecontent="*DocBribelia.FileSpace.Occupancy=0";
					dsmtmpcontent.Add(filecontent);
					filecontent="*tracefile ../logs/ralmeno-docavemedia-trace.log";
					dsmtmpcontent.Add(filecontent);
					filecontent="*traceflags api tid";
					dsmtmpcontent.Add(filecontent);

					for(int n=0;n<dsmtmpcontent.Count;n++)
					{
						dsmtmpstream.WriteLine(dsmtmpcontent[n].ToString());
					}
					dsmtmpstream.Close();
				}
				catch(Exception ex)
				{
					// The writer is closed before returning false so the file handle is not left
					// open.
					dsmtmpstream.Close();
					MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					mylog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
					return false;
				}
			}
			else
			{
				// Directory.CreateDirectory also creates any missing parent folders along the way.
				Directory.CreateDirectory(path+"\\DocBribeliaMedia\\dsm");
				StreamWriter dsmtmpstream=new StreamWriter(path+"\\DocBribeliaMedia\\dsm\\dsmtmp.opt",false);
				ArrayList dsmtmpcontent=new ArrayList();
				try
				{
					if(panelIBMConfig_RB_TCPIP.Checked)
						ComboBox="TCPIP";
					if(panelIBMConfig_RB_SHAREDMEM.Checked)
						ComboBox="SHAREDMEM";
					if(panelIBMConfig_RB_NAMEDPIPES.Checked)
						ComboBox="NAMEDPIPES";
					string filecontent="";
					filecontent="passwordaccess generate";
					dsmtmpcontent.Add(filecontent);
					filecontent="commmethod "+ComboBox;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpport "+panelIBMConfig_TB_TCPPort.Text;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpserveraddress "+panelIBMConfig_TB_TCPSevAdd.Text;
					dsmtmpcontent.Add(filecontent);
					filecontent="";
					dsmtmpcontent.Add(filecontent);
					filecontent="nodename "+panelIBMConfig_TB_NodeName.Text;
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpbuffsize 65";
					dsmtmpcontent.Add(filecontent);
					filecontent="tcpnodelay yes";
					dsmtmpcontent.Add(filecontent);

					filecontent="*DocBribelia.FileSpace="+panelIBMConfig_TB_NodeName.Text+"_DocBribelia";
					dsmtmpcontent.Add(filecontent);
					filecontent="*DocBribelia.FileSpace.Capacity=1";
					dsmtmpcontent.Add(filecontent);
					filecontent="*DocBribelia.FileSpace.Occupancy=0";
					dsmtmpcontent.Add(filecontent);
					filecontent="*tracefile ../logs/ralmeno-docavemedia-trace.log";
					dsmtmpcontent.Add(filecontent);
					filecontent="*traceflags api tid";
					dsmtmpcontent.Add(filecontent);

					for(int n=0;n<dsmtmpcontent.Count;n++)
					{
						dsmtmpstream.WriteLine(dsmtmpcontent[n].ToString());
					}
					dsmtmpstream.Close();
				}
				catch(Exception ex)
				{
					dsmtmpstream.Close();
					MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					mylog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
					return false;
				}
			}

			//Write docave-media.properties file--------------S
			if(File.Exists(path+"DocBribeliaMedia\\etc\\docave-media.properties"))
			{
				// docave-media.properties is edited only if it already exists; otherwise this step
				// is skipped without error.
				StreamReader readmediaproperties = File.OpenText(path+"DocBribeliaMedia\\etc\\docave-media.properties");
				ArrayList mediacontent=new ArrayList();
				try
				{
					string fileconlist;
					while((fileconlist=readmediaproperties.ReadLine())!=null)
					{
						// Blank lines and lines without '=' are copied as they are, which keeps
						// the file's layout.
						if(fileconlist.Length==0)
						{
							mediacontent.Add(fileconlist);
							continue;
						}
						string[] strlist=fileconlist.Split('=');
						if(strlist.Length==1)
						{
							mediacontent.Add(fileconlist);
							continue;
						}
						// Only the first value part is replaced: "DocBribeliaMedia.StorageType=x"
						// becomes "...StorageType=dsm", and "...StorageType=x=y" becomes
						// "...StorageType=dsm=y". Other lines such as "a=b=c" are split on every
						// '=' and rejoined unchanged.
						if(strlist[0]=="DocBribeliaMedia.StorageType")
						{
							strlist[1]="dsm";
						}
						fileconlist=strlist[0];
						for(int i=1;i<strlist.Length;i++)
							fileconlist=fileconlist+"="+strlist[i];
						mediacontent.Add(fileconlist);
					}
					readmediaproperties.Close();
				}
				catch(Exception exce)
				{
					// A read error is only logged. The method carries on, rewrites the file from
					// the lines collected before the error, and does not fail the overall check.
					readmediaproperties.Close();
					mylog.WriteEntry("Save DocBribeliaMedia.StorageType Error:" + exce.ToString(), EventLogEntryType.Error);
				}
				// The file is rewritten in full from the collected list.
				StreamWriter NetMediaProperties = new StreamWriter(path+"DocBribeliaMedia\\etc\\docave-media.properties", false);
				try
				{
					for(int fpc=0;fpc<mediacontent.Count;fpc++)
					{
						NetMediaProperties.WriteLine(mediacontent[fpc].ToString());
					}
					NetMediaProperties.Close();
				}
				catch(Exception ewq)
				{
					NetMediaProperties.Close();
					mylog.WriteEntry("Write DocBribeliaMedia.StorageType Error:" + ewq.ToString(), EventLogEntryType.Error);
				}
			}
			//Write docave-media.properties file--------------E
			
			//build logs folder and files
			if(Directory.Exists(path+"DocBribeliaMedia\\logs"))
			{
				// The trace log named by the "*tracefile" option is created empty when missing.
				// Failures here are logged and do not stop the test.
				if(!File.Exists(path+"DocBribeliaMedia\\logs\\ralmeno-docavemedia-trace.log"))
				{
					FileStream file1=null;
					try
					{
						file1=File.Create(path+"DocBribeliaMedia\\logs\\ralmeno-docavemedia-trace.log");
						file1.Close();
					}
					catch(Exception exe)
					{
						if(file1!=null)
							file1.Close();
						mylog.WriteEntry("Create log file Error:" + exe.ToString(), EventLogEntryType.Error);
					}
				}
			}
			else
			{
				Directory.CreateDirectory(path+"\\DocBribeliaMedia\\logs");
				FileStream file2=null;
				try
				{
					file2=File.Create(path+"DocBribeliaMedia\\logs\\ralmeno-docavemedia-trace.log");
					file2.Close();
				}
				catch(Exception exe)
				{
					if(file2!=null)
						file2.Close();
					mylog.WriteEntry("Create log file Error:" + exe.ToString(), EventLogEntryType.Error);
				}
			}
			

			try
			{
				string detail="";
				Process prs=new Process();
				// dsm.bat receives the node password as its only argument. The result is read from
				// standard error, not from the exit code.
				prs.StartInfo.FileName=path+"\\DocBribeliaMedia\\bin\\dsm.bat";
				prs.StartInfo.WorkingDirectory=path+"\\DocBribeliaMedia\\bin\\";
				prs.StartInfo.Arguments=panelIBMConfig_TB_Password.Text;
				prs.StartInfo.UseShellExecute=false;
				prs.StartInfo.RedirectStandardError=true;
				prs.Start();
				// Standard error is read to the end before WaitForExit, so the script cannot block
				// on a full pipe while this thread waits for it to exit.
				detail=prs.StandardError.ReadToEnd();
				prs.WaitForExit();
				prs.Dispose();
				// There are four outcomes. Empty output fails. Exactly "success\r\n" saves
				// dsm.opt. Output starting with "Error:" shows the text after that six-character
				// prefix ("Error:bad node" shows "bad node") and fails. Any other output drops its
				// first five characters and asks Yes/No, saving dsm.opt only on Yes.
				if(detail!="")
				{
					if(detail=="success\r\n")
					{
						SaveDsm();
						MessageBox.Show("TSM connection configured successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						if(detail.IndexOf("Error:")==0)
						{
							MessageBox.Show(detail.Substring(6), "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
							mylog.WriteEntry(detail);
							return false;
						}
						else
						{
							DialogResult dr=MessageBox.Show(detail.Substring(5), "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
							if(dr==DialogResult.Yes)
							{
								SaveDsm();
							}
							else
								return false;
						}
					}
				}
				else
				{
					MessageBox.Show("TSM connection configured unsuccessfully.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// Reached only on the success paths; every failing branch returns before this
				// line.
				mylog.WriteEntry("Test End");
			}
			catch(Exception ex)
			{
				// Exceptions from starting the script or from SaveDsm, including its unguarded
				// file copy, end up here.
				MessageBox.Show("Test TSM Error:"+ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				mylog.WriteEntry("Test TSM Error:" + ex.ToString(), EventLogEntryType.Error);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Merges the current page fields into dsm.opt. When dsm.opt does not exist, it becomes a
		/// copy of dsmtmp.opt, so panelIBMConfig_Confirm must have written that file first. Errors
		/// while reading or writing an existing dsm.opt are logged and not rethrown.
		/// </summary>
		private void SaveDsm()
		{
			// These flags record which default options are already present, so that only the
			// missing ones are added.
			bool havebuff=false;
			bool haveinagt=false;
			bool havelog=false;
			bool havetrace=false;
			if(File.Exists(NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsm.opt"))
			{
				StreamReader dsmoptstream=File.OpenText(NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsm.opt");
			
				ArrayList writecontent=new ArrayList();
				try
				{
					string fileconlist;
					while((fileconlist=dsmoptstream.ReadLine())!=null)
					{
						if(fileconlist.Length==0)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						// tcpbuffsize and tcpnodelay are matched anywhere in the line, so any line
						// containing them counts as present and is kept unchanged.
						if(fileconlist.IndexOf("tcpbuffsize")>=0)
						{
							havebuff=true;
							writecontent.Add(fileconlist);
							continue;
						}
						if(fileconlist.IndexOf("tcpnodelay")>=0)
						{
							haveinagt=true;
							writecontent.Add(fileconlist);
							continue;
						}
						// FileSpace lines and plain tracefile/traceflags lines are kept untouched.
						// Only the '*'-prefixed forms set havelog and havetrace, so a plain
						// "tracefile" line still gets a "*tracefile" default added.
						if(fileconlist.IndexOf("*DocBribelia.FileSpace=")>=0)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						if(fileconlist.IndexOf("*DocBribelia.FileSpace.Capacity=")>=0)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						if(fileconlist.IndexOf("*DocBribelia.FileSpace.Occupancy=")>=0)
						{
							writecontent.Add(fileconlist);
							continue;
						}

						if(fileconlist.IndexOf("tracefile")==0)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						
						if(fileconlist.IndexOf("traceflags")==0)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						
						if(fileconlist.IndexOf("*tracefile")==0)
						{
							havelog=true;
							writecontent.Add(fileconlist);
							continue;
						}
						
						if(fileconlist.IndexOf("*traceflags")==0)
						{
							havetrace=true;
							writecontent.Add(fileconlist);
							continue;
						}
						
						// Remaining lines are split on single spaces. Only the value token of
						// commmethod, tcpport, tcpserveraddress and nodename is replaced, so
						// "nodename OLD extra" becomes "nodename NEW extra". Lines with no space
						// are kept as they are.
						string[] strlist=fileconlist.Split(' ');
						if(strlist.Length==1)
						{
							writecontent.Add(fileconlist);
							continue;
						}
						if(strlist[0]=="commmethod")
						{
							if(panelIBMConfig_RB_TCPIP.Checked)
								ComboBox="TCPIP";
							if(panelIBMConfig_RB_SHAREDMEM.Checked)
								ComboBox="SHAREDMEM";
							if(panelIBMConfig_RB_NAMEDPIPES.Checked)
								ComboBox="NAMEDPIPES";
							strlist[1]=ComboBox;
						}
						if(strlist[0]=="tcpport")
						{
							strlist[1]=panelIBMConfig_TB_TCPPort.Text;
						}
						if(strlist[0]=="tcpserveraddress")
						{
							strlist[1]=panelIBMConfig_TB_TCPSevAdd.Text;
						}
						if(strlist[0]=="nodename")
						{
							strlist[1]=panelIBMConfig_TB_NodeName.Text;
						}
						fileconlist=strlist[0];
						for(int i=1;i<strlist.Length;i++)
							fileconlist=fileconlist+" "+strlist[i];
						writecontent.Add(fileconlist);
					}
					dsmoptstream.Close();
				}
				catch(Exception ex)
				{
					// After a read error the writer below still runs, so dsm.opt is rebuilt from
					// the lines read up to the error, plus any defaults whose flags are still
					// false.
					dsmoptstream.Close();
					mylog.WriteEntry("Read dsm.opt file error:" + ex.ToString(), EventLogEntryType.Error);
				}
				StreamWriter dsmoptstream1=new StreamWriter(NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsm.opt",false);
				try
				{
					// Missing defaults are written ahead of the existing content, in this order:
					// buffer size, nodelay, trace file, trace flags.
					if(!havebuff)
					{
						dsmoptstream1.WriteLine("tcpbuffsize 65");
					}
					if(!haveinagt)
					{
						dsmoptstream1.WriteLine("tcpnodelay yes");
					}
					if(!havelog)
					{
						dsmoptstream1.WriteLine("*tracefile ../logs/ralmeno-docavemedia-trace.log");
					}
				
					if(!havetrace)
					{
						dsmoptstream1.WriteLine("*traceflags api tid");
					}

					for(int i=0;i<writecontent.Count;i++)
					{
						dsmoptstream1.WriteLine(writecontent[i].ToString());
					}
					dsmoptstream1.Close();
				}
				catch(Exception ex)
				{
					dsmoptstream1.Close();
					mylog.WriteEntry("Write dsm.opt file Error:" + ex.ToString(), EventLogEntryType.Error);
				}
			}
			else
			{
				// With overwrite set to true, File.Copy replaces the newly created empty file with
				// dsmtmp.opt's contents. Exceptions here are not caught in this method and reach
				// the caller's handler.
				FileStream file=File.Create(NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsm.opt");
				file.Close();
				File.Copy(NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsmtmp.opt", NetGetParameter.path+"\\DocBribeliaMedia\\dsm\\dsm.opt", true);
			}
		}
		
		/// <summary>
		/// Returns true only when the enabled fields are filled, the two database names differ,
		/// both databases exist, docave-sp.properties (if present) is rewritten, and connect.bat
		/// writes nothing to standard error.
		/// </summary>
		private bool panelSQLConfig_Confirm()
		{
			// Replaces mylog with an EventLog for the "Ralmeno" log on the local machine ("."),
			// using source "ServerInstall". This happens before any check, so all logging below
			// goes there.
			mylog=new EventLog("Ralmeno", ".", "ServerInstall");
			
			// Only enabled boxes are checked, but a disabled box's text is still used in the
			// connection string and properties below.
			if(panelSQLConfig_TB_DBHostName.Enabled)
			{
				if(panelSQLConfig_TB_DBHostName.Text == "")
				{
					MessageBox.Show("Database Server Host is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_DBHostName.Focus();
					return false;
				}
			}

			if(panelSQLConfig_TB_DBUserName.Enabled)
			{
				if(panelSQLConfig_TB_DBUserName.Text=="")
				{
					MessageBox.Show("Database User is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_DBUserName.Focus();
					return false;
				}
			}

			if(panelSQLConfig_TB_DBPassword.Enabled)
			{
				if(panelSQLConfig_TB_DBPassword.Text=="")
				{
					MessageBox.Show("Database Password is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_DBPassword.Focus();
					return false;
				}
			}

			if(panelSQLConfig_TB_DBName.Enabled)
			{
				if(panelSQLConfig_TB_DBName.Text == "")
				{
					MessageBox.Show("DocBribelia database is empty.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_DBName.Focus();
					return false;
				}
			}

			if(panelSQLConfig_TB_AuditorDBName.Enabled)
			{
				if(panelSQLConfig_TB_AuditorDBName.Text == "")
				{
					MessageBox.Show("Auditor database is empty.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_AuditorDBName.Focus();
					return false;
				}
			}
			if(panelSQLConfig_TB_DBName.Enabled&&panelSQLConfig_TB_AuditorDBName.Enabled)
			{
				// Trimming with an empty char array strips white space, so " Doc" and "Doc " count
				// as the same name. The comparison is case-sensitive, so "doc" and "Doc" pass.
				if(panelSQLConfig_TB_DBName.Text.TrimStart(new char[0]).TrimEnd(new char[0]) == panelSQLConfig_TB_AuditorDBName.Text.TrimStart(new char[0]).TrimEnd(new char[0]))
				{
					MessageBox.Show("DocBribelia database and DocBribelia Auditor database have to have unique names","ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
					panelSQLConfig_TB_DBName.Focus();
					return false;
				}
			}
			try
			{
				// Connects to master with SQL Server authentication (user and password set), using
				// the host text as data source, so "srv\inst" addresses a named instance.
				SqlConnectionStringBuilder SQLServerTestBuilder = new SqlConnectionStringBuilder();
				SQLServerTestBuilder.DataSource = panelSQLConfig_TB_DBHostName.Text;
				SQLServerTestBuilder.InitialCatalog = "master";
				SQLServerTestBuilder.UserID = panelSQLConfig_TB_DBUserName.Text;
				SQLServerTestBuilder.Password = panelSQLConfig_TB_DBPassword.Text;
				string SQLServerTest = SQLServerTestBuilder.ConnectionString;
				SqlConnection cnnSQLServer;
				SqlCommand cmdSQLServer;
				SqlDataReader myReader;
				
				cnnSQLServer = new SqlConnection(SQLServerTest);
				cnnSQLServer.Open();
				cmdSQLServer = cnnSQLServer.CreateCommand();
				// The name is passed as a parameter. sysdatabases holds one row per database, so
				// HasRows being false means no database has that name.
				cmdSQLServer.CommandText = "select name from sysdatabases where name=@name";
				cmdSQLServer.Parameters.AddWithValue("@name", panelSQLConfig_TB_DBName.Text);
				myReader = cmdSQLServer.ExecuteReader();
				if(!myReader.HasRows)
				{
					myReader.Close();
					MessageBox.Show("DocBribelia Database does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(myReader!=null)
					myReader.Close();
				cnnSQLServer.Close();
				SqlConnection AuditorSQLServer;
				SqlCommand AuditorSQLCommand;
				
				// A second connection built from the same string checks the auditor database the
				// same way.
				AuditorSQLServer = new SqlConnection(SQLServerTest);
				AuditorSQLServer.Open();
				AuditorSQLCommand = AuditorSQLServer.CreateCommand();
				AuditorSQLCommand.CommandText = "select name from sysdatabases where name=@name";
				AuditorSQLCommand.Parameters.AddWithValue("@name", panelSQLConfig_TB_AuditorDBName.Text);
				myReader = AuditorSQLCommand.ExecuteReader();
				if(!myReader.HasRows)
				{
					myReader.Close();
					MessageBox.Show("DocBribelia Auditor Database does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(myReader!=null)
					myReader.Close();
				AuditorSQLServer.Close();

			}
			catch(SqlException ex)
			{
				// SqlException and other exceptions are handled the same way: logged, shown, and
				// false returned.
				mylog.WriteEntry("Error in confirm test database:" + ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
				mylog.WriteEntry("Error in confirm test database:" + ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			
			string path=NetGetParameter.path;
			try
			{
				string detail="";
				bool changelang=false;
				
				// SetEncryptProperty is called on this folder before docave-sp.properties is
				// edited.
				string dockpath=path+"\\WasCE\\repository\\ralmeno\\docave\\4.5\\docave-4.5.war";
				SetEncryptProperty(dockpath, false);
				// Write Docave-sp.properties
				if(File.Exists(dockpath+"\\WEB-INF\\docave-sp.properties"))
				{
					// The properties file is rewritten only if it exists; if it is absent, the
					// method goes straight to the connection test.
					StreamReader readspproperties = File.OpenText(dockpath+"\\WEB-INF\\docave-sp.properties");
					ArrayList NetSPPropertiescontent=new ArrayList();
					try
					{
						string fileconlist;
						while((fileconlist=readspproperties.ReadLine())!=null)
						{
							if(fileconlist.Length==0)
							{
								NetSPPropertiescontent.Add(fileconlist);
								continue;
							}
							// Lines are split on every '='. Keys not handled below are rejoined
							// unchanged.
							string[] strlist=fileconlist.Split('=');
							if(strlist.Length==1)
							{
								NetSPPropertiescontent.Add(fileconlist);
								continue;
							}
							// changelang records whether a Jdbc.DatabaseType line exists. If none
							// does, one is written as the first line of the file.
							if(strlist[0]=="Jdbc.DatabaseType")
							{
								changelang=true;
								strlist[1]=panelSQLConfig_TB_DBType.Text;
							}
							if(strlist[0]=="Jdbc.Host")
							{
								// Jdbc.Host keeps only the machine part of a named-instance host,
								// so "srv\inst" becomes "srv".
								if(panelSQLConfig_TB_DBHostName.Text.IndexOf("\\")!=-1)
								{
									strlist[1]=panelSQLConfig_TB_DBHostName.Text.Substring(0,panelSQLConfig_TB_DBHostName.Text.IndexOf("\\"));
								}
								else
								{
									strlist[1]=panelSQLConfig_TB_DBHostName.Text;
								}
							}
							if(strlist[0]=="Jdbc.UserName")
								strlist[1]=panelSQLConfig_TB_DBUserName.Text;
							if(strlist[0]=="Hibernate.Dialect")
								strlist[1]="org.hibernate.dialect.SQLServerDialect";
							if(strlist[0]=="Jdbc.Driver")
								strlist[1]="net.sourceforge.jtds.jdbc.Driver";
							if(strlist[0]=="Jdbc.Url")
							{
								int instance = panelSQLConfig_TB_DBHostName.Text.Trim().LastIndexOf(@"\");
								if(instance > 0 && instance < panelSQLConfig_TB_DBHostName.Text.Trim().Length)
								{
									if(strlist.Length>2)
									{
										strlist[1]="jdbc:jtds:sqlserver://" + panelSQLConfig_TB_DBHostName.Text.Substring(0,panelSQLConfig_TB_DBHostName.Text.IndexOf(@"\")) + "/" + panelSQLConfig_TB_DBName.Text + ";instance";
										strlist[2]=panelSQLConfig_TB_DBHostName.Text.Substring(panelSQLConfig_TB_DBHostName.Text.IndexOf(@"\")+1);
									}
								}
								else
								{
									strlist[1]="jdbc:jtds:sqlserver://"+panelSQLConfig_TB_DBHostName.Text.Trim()+"/"+panelSQLConfig_TB_DBName.Text + ";instance";
									strlist[2]="";
								}
							}
							// Built the same way as Jdbc.Url, but with the auditor database name.
							if(strlist[0]=="Jdbc.AuditUrl")
							{
								int instance = panelSQLConfig_TB_DBHostName.Text.Trim().LastIndexOf(@"\");
								if(instance > 0 && instance < panelSQLConfig_TB_DBHostName.Text.Trim().Length)
								{
									if(strlist.Length>2)
									{
										strlist[1]="jdbc:jtds:sqlserver://" + panelSQLConfig_TB_DBHostName.Text.Substring(0,panelSQLConfig_TB_DBHostName.Text.IndexOf(@"\")) + "/" + panelSQLConfig_TB_AuditorDBName.Text + ";instance";
										strlist[2]=panelSQLConfig_TB_DBHostName.Text.Substring(panelSQLConfig_TB_DBHostName.Text.IndexOf(@"\")+1);
									}
								}
								else
								{
									strlist[1]="jdbc:jtds:sqlserver://"+panelSQLConfig_TB_DBHostName.Text.Trim()+"/"+panelSQLConfig_TB_AuditorDBName.Text + ";instance";
									strlist[2]="";
								}
							}
							fileconlist=strlist[0];
							// The password line is rebuilt from the key and the typed password
							// alone. The old value is dropped, and a password containing '=' is
							// written intact.
							if(fileconlist=="Jdbc.Password")
							{
								fileconlist=fileconlist+"="+panelSQLConfig_TB_DBPassword.Text;
								NetSPPropertiescontent.Add(fileconlist);
								continue;
							}
							for(int i=1;i<strlist.Length;i++)
							{
								// For type "SQLSERVER" the URL lines keep only the key, URL and
								// instance parts; any further '=' segments from the old line are
								// dropped.
								if(panelSQLConfig_TB_DBType.Text=="SQLSERVER" && (strlist[0]=="Jdbc.Url" || strlist[0]=="Jdbc.AuditUrl") && i>2)
								{
									break;
								}
								fileconlist=fileconlist+"="+strlist[i];
							}
							NetSPPropertiescontent.Add(fileconlist);
						}
						readspproperties.Close();
					}
					catch(Exception exce)
					{
						readspproperties.Close();
						MessageBox.Show(exce.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
						mylog.WriteEntry(exce.ToString());
						return false;
					}
					StreamWriter NetSPProperties = new StreamWriter(dockpath+"\\WEB-INF\\docave-sp.properties", false);
					try
					{
						if(!changelang)
							NetSPProperties.WriteLine("Jdbc.DatabaseType="+panelSQLConfig_TB_DBType.Text);
						for(int sp=0;sp<NetSPPropertiescontent.Count;sp++)
						{
							NetSPProperties.WriteLine(NetSPPropertiescontent[sp].ToString());
						}
						NetSPProperties.Close();
					}
					catch(Exception ecs)
					{
						NetSPProperties.Close();
						MessageBox.Show(ecs.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
						mylog.WriteEntry(ecs.ToString());
						return false;
					}
				}
				// Test the database connection
				try
				{
					detail="";
					Process prs=new Process();
					// connect.bat runs with no arguments. As with dsm.bat, standard error is
					// drained before waiting, and any text on it counts as a failed connection.
					prs.StartInfo.FileName=path+"SQLServer\\bin\\connect.bat";
					prs.StartInfo.WorkingDirectory=path+"SQLServer\\bin\\";
					prs.StartInfo.UseShellExecute=false;
					prs.StartInfo.RedirectStandardError=true;
					prs.Start();
					detail=prs.StandardError.ReadToEnd();
					prs.WaitForExit();
					prs.Dispose();
					string tempim=",please check the database user account and/or password";
					if(detail!="")
					{
						MessageBox.Show("Can't connect to database server"+tempim, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
						mylog.WriteEntry("Connect to Database Error :" + detail, EventLogEntryType.Error);
						return false;
					}
					else
					{
						MessageBox.Show("Connect to database server successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						mylog.WriteEntry("Connect to Database End");
					}
					
				}
				catch(Exception ex)
				{
					// This inner handler only logs; unlike the outer handler, it shows no message
					// box.
					mylog.WriteEntry("Connect to database Error :"+ex.ToString(), EventLogEntryType.Error);
					return false;
				}
			}
			catch(Exception ex)
			{
				// Catches failures outside the inner handlers, such as SetEncryptProperty or
				// opening the properties file for reading or writing.
				MessageBox.Show(ex.Message, "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				mylog.WriteEntry("Error in confirm:" + ex.ToString(), EventLogEntryType.Error);
				return false;
			}

			return true;
		}
	}
}
