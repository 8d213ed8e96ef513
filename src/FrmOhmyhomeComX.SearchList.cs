/*
 * Walks a paged results list in the WebView2 browser held by Driver, collecting one LeadTarget per
 * result into Session.Targets until the list ends or Session.TargetLimit is reached. Each page's
 * selectors come from App.ProsesCode keyed by ToolId, with a built-in default used whenever the
 * lookup is empty. On each page the method waits for the list container, reads its items by XPath,
 * and takes each item's link and name. It then reads the current page number from the pager,
 * clicks the link for the next number and loops. A step counter shared across the loop records the
 * current stage for the error log.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin;

public partial class FrmOhmyhomeComX : FrmWithCallBack {
    /// <summary>
    /// Each pass of the while loop handles one results page, and the method returns on any exit
    /// other than a successful next-page click.
    /// </summary>
    private async Task SearchListV3() {
        // The catch block reports this value, so it is reassigned before each stage to mark where
        // a failure occurred.
        int step = 0;
        try {
            while (true) {
                step = 2;
                // In development runs, a code entry is registered with App.IsiListKode before each
                // App.ProsesCode lookup that follows it.
                if (IsDevelopment) {
                    App.IsiListKode(ToolId, 201,
                        Module1.SERT("ᴍᴀɴᴜᴀʟ: ᴘʀᴏxʏ-7 (sʜᴀʀᴇᴅ) ᴇᴋsᴘᴏsᴇ ɴɢᴇ-ɢᴀᴛᴇ ᴅᴇғᴀᴜʟᴛ: c://proxy-gate.example/p4.php?a=YOUR_APP_ID", 576957783),
                        Module1.SERT("ᴩᴩᵢᵯᵰᵝᴨᴩᴩᵮᴷᵝᵥᵩᵨᵲᵧᵯᵨᵵᴮᵲᵣᵾᵲᴮᴯᴪᴦᴡᵪᵯᵵᵲᵯᵨᵡᵵᴦᵠᵩᵳᵨᵢᴡᴯᵛᴦᵧᵨᵢᴦᴨᴩᵧᵛ", 148577542));
                }
                var linkListSelector = App.ProsesCode(kode: ToolId, Module1.SERT("", 1250649836));
                if (linkListSelector.IsNullOrEmpty()) linkListSelector = Module1.SERT("", 1757646865);

                // Waits up to 30 seconds. A null result is treated as a missing list and stops the
                // whole scrape, not just this page.
                var container = await WebView2Helper.WaitElementSafe(Driver, linkListSelector, true, timeoutInMilliSeconds: 30000);
                if (container == null) {
                    AddLog(Module1.SERT("ผะัห\u0E3Eึัฺอ\u0E7Fณึฬห\u0E7Fฑะห\u0E7Fนะสั\u0E3B", 1855655519),
                        Module1.SERT("爁父父爫父", 2031317572), true);
                    StopScrape();
                    return;
                }

                step = 3;
                if (IsDevelopment) {
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 257016686), Module1.SERT("\uE5A9\uE5A8\uE5E6", 226747783));
                }
                var itemSelector = App.ProsesCode(kode: ToolId, Module1.SERT("", 1072266841));
                if (itemSelector.IsNullOrEmpty()) itemSelector = Module1.SERT("湾湿渱", 2113302096);

                // The item XPath is run relative to the container, so it matches only nodes inside
                // the list.
                var urlCollection = await container.XPathAsync(itemSelector);
                if (urlCollection.Length == 0) {
                    AddLog(Module1.SERT("", 1371368584), Module1.SERT("댣댄댌댅", 515289962), true);
                    StopScrape();
                    return;
                }

                step = 4;
                foreach (var item in urlCollection) {
                    // This uses continue rather than break, so once the limit is hit the rest of
                    // the items are skipped without being scrolled or read.
                    if (Session.Targets.Count >= Session.TargetLimit) continue;
                    var dl = new DataList();

                    await item.EvaluateFunctionAsync(Module1.SERT("e => e.scrollIntoView({ behavior: \"smooth\", block: \"start\" })", 1140390018));

                    step = 5;
                    // The item is cast to an anchor to read its href. The name is looked up only
                    // when the href is non-empty, so a non-empty Name implies a non-empty Url
                    // below.
                    var link = item as HtmlAnchorElement;
                    var href = await link.GetHrefAsync();
                    if (href.IsNotNullOrEmpty()) {
                        dl.Url = href;
                        if (IsDevelopment) {
                            App.IsiListKode(ToolId, 201, Module1.SERT("", 1060781835), Module1.SERT("", 2128457457));
                        }
                        var nameSelector = App.ProsesCode(kode: ToolId, Module1.SERT("", 431736639));
                        if (nameSelector.IsNullOrEmpty()) nameSelector = Module1.SERT("", 967624615);
                        var names = await item.XPathAsync(nameSelector);
                        if (names.Length > 0) {
                            // The first match supplies the name through its rendered innerText.
                            // Any further matches are ignored.
                            dl.Name = await names.First().EvaluateFunctionAsync<string>(
                                Module1.SERT("(node) => node.innerText", 52277278),
                                names.First()
                            );
                        }
                    }

                    step = 7;
                    // Items without a name are dropped, including those whose href was empty.
                    if (!string.IsNullOrEmpty(dl.Name)) {
                        step = 8;
                        // The id is the next-to-last piece of the split URL. For example, pieces
                        // [a, b, c] give b. A URL that splits into fewer than two pieces gives
                        // index -1, which throws and is logged with step 8.
                        var leadId = dl.Url.Split(Module1.SERT("튙", 648663734), StringSplitOptions.None)
                            [dl.Url.Split(Module1.SERT("귬", 1175432643), StringSplitOptions.None).Length - 2];
                        Session.Targets.Add(new LeadTarget(leadId, dl.Name, dl.Url, ToolCode, Session.SearchKeyword));
                    }
                }

                step = 9;
                if (Session.IsDebug) AddLog(string.Format(Module1.SERT("", 2117625023),
                        Session.Page, urlCollection.Length, Session.Targets.Count),
                    Module1.SERT("", 1087285485), true);

                step = 10;
                if (IsDevelopment) {
                    App.IsiListKode(ToolId, 201, Module1.SERT("ђѰѡљѼѦѡъхѴѲѼѻѴѡѼѺѻ", 488834069), Module1.SERT("", 990705066));
                }
                var pagerSelector = App.ProsesCode(kode: ToolId, Module1.SERT("⒜Ⓘ⒯⒗⒲⒨⒯⒄⒋ⒺⒼ⒲⒵Ⓔ⒯⒲⒴⒵", 2015044827));
                if (pagerSelector.IsNullOrEmpty()) pagerSelector = Module1.SERT("", 1346225549);

                // A missing pager ends the run with the limit-results message but, unlike the
                // missing-list case, does not call StopScrape.
                var pager = await WebView2Helper.WaitElementSafe(Driver, pagerSelector, true, timeoutInMilliSeconds: 30000);
                if (pager == null) {
                    AddLog(CT.Current.LimitResults, Module1.SERT("퓲퓕퓝퓔", 1316279483), true);
                    return;
                }

                step = 11;
                // Once the target limit is reached, the method skips paging and returns with no
                // further log.
                if (Session.Targets.Count < Session.TargetLimit) {
                    step = 12;
                    if (IsDevelopment) {
                        App.IsiListKode(ToolId, 201, Module1.SERT("", 1008125983), Module1.SERT("", 645722589));
                    }
                    var selector = App.ProsesCode(kode: ToolId, Module1.SERT("", 1226416236)); if(selector.IsNullOrEmpty()) selector = Module1.SERT("", 559831960);
                    var currentPages = await pager.XPathAsync(selector);
                    if (currentPages.Length == 0) {
                        AddLog(CT.Current.LimitResults, Module1.SERT("쐃쐤쐬쐥", 1887880266), true);
                        return;
                    }

                    step = 13;
                    var pageText = await currentPages.First().EvaluateFunctionAsync<string>(
                        Module1.SERT("(node) => node.textContent", 1498721320),
                        currentPages.First()
                    );
                    step = 14;
                    // The current page's text must parse as an integer. Otherwise int.Parse throws
                    // and the failure is logged with step 14. For example, text "3" makes the next
                    // page "4".
                    int nextPage = int.Parse(pageText) + 1;
                    pageText = nextPage.ToString();
                    if (IsDevelopment) {
                        App.IsiListKode(ToolId, 301,
                            Module1.SERT("", 930104764), Module1.SERT("", 1380342090) + pageText + Module1.SERT("贇赳", 483233070));
                    }

                    step = 15;
                    // A configured selector may hold a placeholder that is replaced by the next
                    // page number. Without a configured selector, a default is built around that
                    // number.
                    selector = App.ProsesCode(kode: ToolId, Module1.SERT("", 1454105268));
                    if (selector.IsNullOrEmpty()) {
                        selector = Module1.SERT("", 1716435758) + pageText + Module1.SERT("毒殦", 71003131);
                    }
                    else if (selector.Contains(Module1.SERT("", 937863738))) {
                        selector = selector.Replace(Module1.SERT("", 1363366444), pageText);
                    }
                    var nextPageLinks = await pager.XPathAsync(selector);

                    if (nextPageLinks.Length > 0) {
                        step = 16;
                        var nextPageLink = nextPageLinks[0];
                        await nextPageLink.EvaluateFunctionAsync(
                            Module1.SERT("node => node.scrollIntoView({ behavior: \"smooth\", block: \"start\" })", 750745734)
                        );
                        // The delay is a random number of seconds between the configured minimum
                        // and maximum. It is waited once before the click, and twice as long after
                        // it.
                        int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                        await Task.Delay(delay * 1000);
                        await nextPageLink.EvaluateFunctionAsync(
                            Module1.SERT("node => node.scrollIntoView({ behavior: \"smooth\", block: \"center\" })", 446417225)
                        );
                        await nextPageLink.ClickAsync();

                        // The longer wait gives the new page time to load before the next pass
                        // looks for the container again.
                        await Task.Delay(delay * 2000);
                        // The page counter advances only after a click, so it matches the page the
                        // next pass reads and the debug log reports.
                        Session.Page+=1;
                        continue;
                    }

                    // This is reached when the pager holds no link for the next number, which is
                    // taken as the last page.
                    AddLog(CT.Current.LimitResults, Module1.SERT("㇗ㇰㇸㇱ", 1791308190), true);
                }
                return;
            }
        }
        catch (Exception e) {
            // Exceptions are logged with the last step reached and their message. The scrape is
            // not stopped here.
            AddLog(string.Format(Module1.SERT("", 1365001090), step, e.Message),
                Module1.SERT("傑傦傦傻傦", 646074580), true);
        }

    }

}
