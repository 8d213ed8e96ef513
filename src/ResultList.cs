using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin;

/// <summary>The leads that a run has read, one row a lead.</summary>
public class ResultList : ListView
{
    public ResultList()
    {
        View = View.Details;
        FullRowSelect = true;
        Columns.Add("Name", 250);
        Columns.Add("Phone", 150);
        Columns.Add("Address", 100);
        Columns.Add("Search", 150);
    }

    public List<Lead> Datas { get; set; } = new List<Lead>();

    public void AddData(Lead lead) => Datas.Add(lead);

    /// <summary>Adds the lead's row, with the columns as wide as the tab gives, and marks the lead done.</summary>
    public void ShowData(Lead lead, TabResult tab)
    {
        if (tab != null)
        {
            Columns[0].Width = tab.Name;
            Columns[1].Width = tab.Phone;
            Columns[2].Width = tab.Address;
            Columns[3].Width = tab.Search;
        }
        Items.Add(new ListViewItem(new[] { lead.Name, lead.Phone, lead.Address, lead.Keyword }));
        lead.Progres = 2;
    }
}
