/*
 * On each postback, calls Initialize before the base UpdatePanel load runs.
 */
using System;
using System.Web.UI;

namespace cyvatro.net
{
	public class HitUpdatePanel : UpdatePanel
	{
		protected override void OnLoad(EventArgs e)
		{
			if (Page.IsPostBack)
			{
				Initialize();
			}
			base.OnLoad(e);
		}

	}
}
