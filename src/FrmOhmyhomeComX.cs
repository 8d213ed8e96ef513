using Mapster;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmOhmyhomeComX : FrmWithCallBack
    {
        internal async Task StartScrape()
        {
            var line = 0;
            Session.LastProcess = nameof(StartScrape);
            var lastUrl = "";

            try
            {
                line = 1;
                var cur = 0;
                var total = Session.Targets.Count;
                Invoke(new Action(() =>
                {
                    Progres.Maximum = total;
                    Progres.Value = 0;
                }));

                line = 2;
                var targets = Session.Targets.ToList();
                foreach (var item in targets)
                {
                    if (!Session.IsProcessing) return;

                    line = 3;
                    var rs = item.Adapt<Lead>();
                    cur++;

                    lastUrl = rs.Url;
                    AddLog(string.Format("{0} {1}/{2}: {3}", CT.Current.GetDetail, cur, total, rs.Name), Module1.SERT("쭮쭉쭁쭈", 101108519), true);

                    await Browser.NavigateAndWaitAsync(rs.Url, 30000);

                    if (!Session.IsProcessing) return;

                    if (!await ReadDetail(rs)) return;

                    line = 19;
                    var wait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(wait);
                    await Task.Delay(wait * 1000);
                }

                line = 20;
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = "";
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);

                line = 21;
                var timeout = 10000;
                for (var i = 0; i < timeout / 100; i++)
                {
                    if (Result.Datas.Count(x => x.Progres < 2) == 0) break;
                    await Task.Delay(100);
                }

                line = 22;
                if (!string.IsNullOrEmpty(lastUrl))
                    Browser.WebView.CoreWebView2.Navigate(lastUrl);

                var msg = CT.Current.Completed.Replace("{tool}", ToolName);
                AddLog(msg, Module1.SERT("뮫뮌뮄뮍", 268942306), true);
                ShowSuccessDialog(msg, true);
            }
            catch (Exception e)
            {
                AddLog(string.Format("{0}. ERROR, {1}", line, e.Message), "589", true);
                StopScrape();
            }

            async Task<bool> ReadDetail(Lead rs)
            {
                line = 5;
                rs.ExtId = null;
                rs.Category = Session.Category;

                line = 6;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, Module1.SERT("ነኲኣናኲኣ\u12B6ኾኻኈኔኸኺኧ\u12B6ኹኮንኸኯ", 514462423), "//main");
                var containerPath = App.ProsesCode(ToolId, "DetailContainer");
                if (containerPath.IsNullOrEmpty()) containerPath = "//main";

                var container = await WebView2Helper.FindElementSafe(Driver, containerPath, true);
                if (container == null)
                {
                    Session.Targets.RemoveAll(x => x.Url == rs.Url);
                    Invoke(new Action(() => Progres.Value = Progres.Value + 1));
                    return true;
                }

                await container.EvaluateFunctionAsync("e => e.scrollIntoView()");
                await Task.Delay(2000);

                line = 7;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, "DetailName", ".//h1");
                var namePath = App.ProsesCode(ToolId, "DetailName");
                if (namePath.IsNullOrEmpty()) namePath = ".//h1";

                var names = await container.XPathAsync(namePath);
                if (names.Length > 0)
                {
                    await container.EvaluateFunctionAsync(Module1.SERT("ῢᾧᾺᾹᾧῢᾩῴῤ\u1FF5ῨΎΎ῎ῩῳῨῑ΅ῢ\u1FF0ᾯᾮ", 1344348039));
                    await Task.Delay(5000);

                    rs.Name = await names[0].EvaluateFunctionAsync<string>("e => e.innerText");

                    string[] filters = { Module1.SERT("ᄻᄷᅘᅿᅺᅮᅿᅸᅺᅲᄷᅖᅰᅲᅹᅣ", 1968378135) };
                    foreach (var filter in filters)
                    {
                        if (rs.Name.Contains(filter))
                        {
                            rs.Name = rs.Name.Replace(filter, "").Trim();
                        }
                    }
                }

                line = 9;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, "DetailPhoto", ".//img");
                var photoPath = App.ProsesCode(ToolId, "DetailPhoto");
                if (photoPath.IsNullOrEmpty()) photoPath = ".//img";

                var photos = await container.XPathAsync(photoPath);
                if (photos.Length > 0)
                {
                    rs.Photo = await photos.First().EvaluateFunctionAsync<string>(Module1.SERT("ೖಓಎ\u0C8Dಓೖಝೀು\u0CD0", 105712819), photos.First());
                }

                line = 11;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, "DetailAddress", Module1.SERT("ᫌᫌ᪓᪸᪀\u1A8C\u1A8D᪗᪂\u1A8A\u1A8D᪐᫋᪣᪀\u1A8F᪂᪐᪐᫏᫄᪰᪖᪁᪗᪆\u1A9B᪗᫑᫄᫊᪾ᫌᫍᫍ", 1151867619));
                var addressPath = App.ProsesCode(ToolId, Module1.SERT("ሣሁሐሠሁሐህልለሻሥሀሀሖሁሗሗ", 466621028));
                if (addressPath.IsNullOrEmpty()) addressPath = "//address";

                var addresses = await Driver.XPathAsync(addressPath);
                if (addresses.Length > 0)
                {
                    var address = await addresses.Last().EvaluateFunctionAsync<string>("e => e.innerText", addresses.Last());
                    rs.Address = address;
                    rs.Country = Module1.SERT("ిఅంఋ\u0C0Dజఃఞఉ", 1370098796);
                }

                line = 12;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, "DetailPhone", ".//a[starts-with(@href, 'tel:')]");
                var phonePath = App.ProsesCode(ToolId, "DetailPhone");
                if (phonePath.IsNullOrEmpty()) phonePath = ".//a[starts-with(@href, 'tel:')]";

                var phones = await container.XPathAsync(phonePath);
                if (phones.Length > 0)
                {
                    rs.Phone = await phones.Last().EvaluateFunctionAsync<string>(Module1.SERT("੮ਫਸ਼ਵਫ੮ਥ\u0A63\u0A79੮੭", 1961101835), phones.Last());

                    if (!rs.Phone.IsNullOrEmpty() && rs.Phone.Contains(Module1.SERT("❴❬❫❪❡✹", 1579951876)))
                    {
                        rs.Phone = rs.Phone.GetAfter(Module1.SERT("⪌⪔⪓⪒⪙⫁", 581249788));
                        if (!rs.Phone.IsNullOrEmpty())
                            rs.Phone = rs.Phone.Split('&').First();
                    }

                    rs.Phone = rs.Phone.ReplaceByEmpty(
                        Module1.SERT("徾", 728719253),
                        Module1.SERT("ဂခ", 1385762868),
                        Module1.SERT("⩙", 98380409),
                        Module1.SERT("\uF86A", 2054748231),
                        Module1.SERT("鏏", 677483489),
                        Module1.SERT("켕", 891604794),
                        Module1.SERT("痃", 1904965099),
                        Module1.SERT("\uD8B6", 951900319));

                    if (!string.IsNullOrEmpty(rs.Phone)) rs.Phone = StringHelper.FormatPhone(rs.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                    if (!string.IsNullOrEmpty(rs.Phone2)) rs.Phone2 = StringHelper.FormatPhone(rs.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);

                    if (!string.IsNullOrEmpty(rs.Phone))
                    {
                        var samePhone = Result.Datas.Where(x => x.Phone == rs.Phone).FirstOrDefault();
                        if (samePhone != null)
                        {
                            AddLog(string.Format("{0}. Duplicate phone, {1}", line, rs.Url), "589", true);
                            Session.Targets.RemoveAll(x => x.Url == rs.Url);
                            Invoke(new Action(() => Progres.Value = Progres.Value + 1));
                            return true;
                        }
                    }
                }

                if (string.IsNullOrEmpty(rs.ExtId))
                {
                    if (!string.IsNullOrEmpty(rs.Phone))
                        rs.ExtId = rs.Phone;
                    else if (!string.IsNullOrEmpty(rs.Name))
                        rs.ExtId = rs.Name;
                    else
                        rs.ExtId = "";
                }

                if (!string.IsNullOrEmpty(rs.ExtId))
                {
                    var sameId = Result.Datas.FirstOrDefault(x => x.ExtId == rs.ExtId);
                    if (sameId != null)
                    {
                        AddLog(string.Format("{0}. {2}, {1}", line, rs.Url, CT.Current.DuplicateData), Module1.SERT("벃벤벬벥", 884456650), true);
                        Session.Targets.RemoveAll(x => x.Url == rs.Url);
                        Invoke(new Action(() => Progres.Value = Progres.Value + 1));
                        return true;
                    }
                }

                line = 16;
                if (!string.IsNullOrEmpty(rs.ExtId))
                {
                    line = 19;
                    Session.Targets.RemoveAll(x => x.Url == rs.Url);
                    Result.AddData(rs);

                    var tabRes = new TabResult
                    {
                        Name = 250,
                        Phone = 150,
                        Address = 100,
                        Search = 150
                    };
                    Invoke(new Action(() => Result.ShowData(rs, tabRes)));

                    Session.LastUpdate = DateTime.UtcNow;
                    SaveSession(false);

                    ((dynamic)FrmMenu).UpdateCounter(Account, Result.Datas.Count.ToString());
                }

                line = 17;
                Invoke(new Action(() => Progres.Value = Progres.Value + 1));

                line = 18;
                if (Session.IsDebug)
                    AddLog(JsonConvert.SerializeObject(rs), Module1.SERT("遇遠遨遡", 798068750), true);

                return Session.IsProcessing;
            }
        }
    }
}
