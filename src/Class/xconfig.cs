/*
 * Holds the agent's runtime settings, filled by load from Config.cfg in the application folder
 * plus colour keys from a separate ini file in the user profile, and written back by Save. load
 * reads the Geral section directly, then passes the parsed configuration or its Geral section to
 * private helpers, each catching its own errors so one bad key does not stop the others.
 * isConfigurado is a lighter probe that reads only server and port. UpdateColorControls applies
 * chosen colours over a control tree. Defaults set in the constructor stand until load overrides
 * them.
 */
using log4net;
using log4net.Config;
using SharpConfig;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xcontact_Agente.Class
{
	public class XConfig
	{
		public readonly ILog log = LogManager.GetLogger("Xcontact agente");

		public string versao { get; set; }

		public string servidor { get; set; }

		public string servidor_api { get; set; }

		public string iourl { get; set; }

		public int porta { get; set; }

		public User user { get; set; }

		public string[] CamposIntegracao { get; set; }

		public string popup_extra_exe { get; set; }

		public string popup_extra_exe_par { get; set; }

		public string popup_extra_exe_janela { get; set; }

		public string popup_extra_exe_tecla { get; set; }

		public bool popup_extra_exe_auto { get; set; }

		public string popup { get; set; }

		public bool status_ligacao { get; set; }

		public string cordefundo { get; set; }

		public string cordotexto { get; set; }

		public string lang { get; set; }

		public bool btConfiguracoes { get; set; }

		public bool abrigacampos { get; set; }

		public string lbCampo1 { get; set; }

		public bool geraProtocolo { get; set; }

		public bool Campo1Editavel { get; set; }

		public bool SubCla { get; set; }

		public string APIKEY { get; set; }

		public bool autopausaatendimento { get; set; }

		public int tempoautopausa { get; set; }

		/// <summary>
		/// Only _loadCoresConfig reads this file; Save never writes to it, so colours change only
		/// when the ini itself is edited.
		/// </summary>
		public readonly string XConfigFileName = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\XContactAgenteSIPExtras.ini";

		/// <summary>
		/// These values are fallbacks for keys that load leaves untouched;
		/// XmlConfigurator.Configure loads log4net settings from the application's configuration
		/// file.
		/// </summary>
		public XConfig()
		{
			popup = "Top";
			cordefundo = "White";
			cordotexto = "Black";
			lang = "pt-BR";
			APIKEY = "YOUR_API_KEY";
			popup_extra_exe_auto = true;
			abrigacampos = false;
			btConfiguracoes = true;
			SubCla = false;
			XmlConfigurator.Configure();
		}

		/// <summary>
		/// Walks the whole control tree depth-first; only labels, rich text boxes, tab controls,
		/// tab pages and group boxes are recoloured, but the children of every control, such as
		/// those inside a panel, are still visited.
		/// </summary>
		public void UpdateColorControls(Control myControl, Color fundo, Color fonte)
		{
			if (myControl is Label || myControl is RichTextBox || myControl is TabControl || myControl is TabPage || myControl is GroupBox)
			{
				myControl.BackColor = fundo;
				myControl.ForeColor = fonte;
			}
			foreach (Control control in myControl.Controls)
			{
				UpdateColorControls(control, fundo, fonte);
			}
		}

		/// <summary>
		/// An exception anywhere in this block is logged and ends the load, so properties set
		/// before it keep their new values, later ones keep their earlier values, and none of the
		/// helper calls run.
		/// </summary>
		public void load()
		{
			try
			{
				SharpConfig.Configuration configuration = SharpConfig.Configuration.LoadFromFile(Application.StartupPath + "\\Config.cfg");
				SharpConfig.Section section = configuration["Geral"];
				servidor = section["servidor"].StringValue;
				porta = section["porta"].IntValue;
				// Missing keys fall back per setting: btConfig and campo1editavel to true,
				// lbcampo1 to "Protocolo", tempoautopausa to 0, and the other flags to false.
				btConfiguracoes = (section.Contains("btConfig") ? section["btConfig"].BoolValue : true);
				abrigacampos = (section.Contains("obrigacampos") && section["obrigacampos"].BoolValue);
				lbCampo1 = ((!section.Contains("lbcampo1")) ? "Protocolo" : section["lbcampo1"].StringValue);
				geraProtocolo = (section.Contains("geraprotocolo") && section["geraprotocolo"].BoolValue);
				Campo1Editavel = ((!section.Contains("campo1editavel")) ? true : section["campo1editavel"].BoolValue);
				SubCla = (section.Contains("subclassificacao") && section["subclassificacao"].BoolValue);
				autopausaatendimento = (section.Contains("autopausaatendimento") && section["autopausaatendimento"].BoolValue);
				tempoautopausa = (section.Contains("tempoautopausa") ? section["tempoautopausa"].IntValue : 0);
				if (section.Contains("APIKEY"))
				{
					APIKEY = section["APIKEY"].StringValue;
				}
				// When servidor_api is absent the API host is the same as servidor.
				if (section.Contains("servidor_api"))
				{
					servidor_api = section["servidor_api"].StringValue;
				}
				else
				{
					servidor_api = section["servidor"].StringValue;
				}
				_loadCoresConfig();
				_loadExeExternoConfig(configuration);
				_loadIntegracaoConfig(configuration);
				_loadLangConfig(section);
				_loadPopupConfig(section);
				_loadStatusLigacaoConfig(section);
				_loadIoUrlConfig(section);
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadServerConfig: ", ex);
			}
		}

		/// <summary>
		/// Starts from the existing Config.cfg, so keys not written here are kept.
		/// </summary>
		public void Save()
		{
			try
			{
				SharpConfig.Configuration configuration;
				// An unreadable or missing file falls back to an empty configuration, so only the
				// keys written below end up in the saved file.
				try
				{
					configuration = SharpConfig.Configuration.LoadFromFile(Application.StartupPath + "\\Config.cfg");
				}
				catch (Exception)
				{
					configuration = new SharpConfig.Configuration();
				}
				configuration["Geral"]["servidor"].StringValue = servidor;
				configuration["Geral"]["porta"].IntValue = porta;
				configuration["Geral"]["popup"].StringValue = popup;
				// Here the fallback URL is built from servidor, not from servidor_api as in load.
				configuration["Geral"]["iourl"].StringValue = ((iourl != null) ? iourl : ("http://" + servidor + ":8000"));
				// A false status_ligacao is not written, so whatever value the file already holds
				// stays.
				if (status_ligacao)
				{
					configuration["Geral"]["status_ligacao"].BoolValue = status_ligacao;
				}
				if (CamposIntegracao != null && CamposIntegracao.Length != 0)
				{
					configuration["Integracao"]["campos"].SetValue(CamposIntegracao);
				}
				// automatico is written only together with a non-blank caminho; blank
				// extra-executable strings are skipped, leaving any existing file values in place.
				if (popup_extra_exe != null && popup_extra_exe.Trim().Length > 0)
				{
					configuration["ExtraExecutavel"]["caminho"].StringValue = popup_extra_exe;
					configuration["ExtraExecutavel"]["automatico"].BoolValue = popup_extra_exe_auto;
				}
				if (popup_extra_exe_tecla != null && popup_extra_exe_tecla.Trim().Length > 0)
				{
					configuration["ExtraExecutavel"]["atalho"].StringValue = popup_extra_exe_tecla;
				}
				if (popup_extra_exe_par != null && popup_extra_exe_par.Trim().Length > 0)
				{
					configuration["ExtraExecutavel"]["parametro"].StringValue = popup_extra_exe_par;
				}
				if (popup_extra_exe_janela != null && popup_extra_exe_janela.Trim().Length > 0)
				{
					configuration["ExtraExecutavel"]["janela"].StringValue = popup_extra_exe_janela;
				}
				if (lang != null && lang.Trim().Length > 0)
				{
					configuration["Geral"]["lang"].StringValue = lang;
				}
				configuration.SaveToFile(Application.StartupPath + "\\Config.cfg");
			}
			catch (Exception ex)
			{
				log.Error("Erro em salvar as configuracoes: ", ex);
			}
		}

		/// <summary>
		/// Returns true once Config.cfg parses and servidor and porta are read, assigning both as a
		/// side effect; any exception is logged and gives false.
		/// </summary>
		public bool isConfigurado()
		{
			try
			{
				SharpConfig.Section section = SharpConfig.Configuration.LoadFromFile(Application.StartupPath + "\\Config.cfg")["Geral"];
				servidor = section["servidor"].StringValue;
				porta = section["porta"].IntValue;
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadServerConfig: ", ex);
				return false;
			}
		}

		private void _loadPopupConfig(SharpConfig.Section section)
		{
			try
			{
				if (section.Contains("popup"))
				{
					popup = section["popup"].StringValue.Trim();
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadPopupConfig: ", ex);
			}
		}

		/// <summary>
		/// Every setting in Integracao overwrites CamposIntegracao, so the last one read wins; Save
		/// writes the list back under the key campos.
		/// </summary>
		private void _loadIntegracaoConfig(SharpConfig.Configuration config)
		{
			try
			{
				if (config.Contains("Integracao"))
				{
					SharpConfig.Section section = config["Integracao"];
					foreach (SharpConfig.Setting item in section)
					{
						CamposIntegracao = item.GetValueArray<string>();
					}
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadIntegracaoConfig: ", ex);
			}
		}

		/// <summary>
		/// An exception on one key leaves this key and the keys after it unchanged.
		/// </summary>
		private void _loadExeExternoConfig(SharpConfig.Configuration config)
		{
			try
			{
				if (config.Contains("ExtraExecutavel"))
				{
					SharpConfig.Section section = config["ExtraExecutavel"];
					popup_extra_exe = section["caminho"].StringValue;
					popup_extra_exe_par = section["parametro"].StringValue;
					popup_extra_exe_janela = section["janela"].StringValue;
					popup_extra_exe_auto = section["automatico"].BoolValue;
					popup_extra_exe_tecla = section["atalho"].StringValue;
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadExeExternoConfig: ", ex);
			}
		}

		/// <summary>
		/// Reads the Configuracoes section of the user-profile ini rather than Config.cfg, so it
		/// takes no argument; a failure to read it is logged and the constructor colours White and
		/// Black stay.
		/// </summary>
		private void _loadCoresConfig()
		{
			try
			{
				SharpConfig.Section section = SharpConfig.Configuration.LoadFromFile(XConfigFileName)["Configuracoes"];
				if (section.Contains("cordefundo"))
				{
					cordefundo = section["cordefundo"].StringValue;
				}
				if (section.Contains("cordotexto"))
				{
					cordotexto = section["cordotexto"].StringValue;
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro no load das configurações extras: ", ex);
			}
		}

		/// <summary>
		/// An absent key resets status_ligacao to false rather than keeping its current value.
		/// </summary>
		private void _loadStatusLigacaoConfig(SharpConfig.Section section)
		{
			try
			{
				if (section.Contains("status_ligacao"))
				{
					status_ligacao = section["status_ligacao"].BoolValue;
				}
				else
				{
					status_ligacao = false;
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadStatusLigacaoConfig: ", ex);
			}
		}

		/// <summary>
		/// An absent key resets lang to pt-BR, overwriting any value set earlier.
		/// </summary>
		private void _loadLangConfig(SharpConfig.Section section)
		{
			try
			{
				if (section.Contains("lang"))
				{
					lang = section["lang"].StringValue;
				}
				else
				{
					lang = "pt-BR";
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadLangConfig: ", ex);
			}
		}

		/// <summary>
		/// An absent iourl is derived from servidor_api, which load must already have set.
		/// </summary>
		private void _loadIoUrlConfig(SharpConfig.Section section)
		{
			try
			{
				if (section.Contains("iourl"))
				{
					iourl = section["iourl"].StringValue;
				}
				else
				{
					iourl = "http://" + servidor_api + ":8000";
				}
			}
			catch (Exception ex)
			{
				log.Error("Erro em loadLangConfig: ", ex);
			}
		}
	}
}
