using System.Collections.Generic;
using System;
namespace Obsalin {
public class AppSession {
public string Code{get;set;}
public string Name{get;set;}
public string LastProcess{get;set;}
public string SearchKeyword{get;set;}
public string Category{get;set;}
public int TargetLimit{get;set;}
public bool IsDebug{get;set;}
public bool IsLoadImage{get;set;}
public int Page{get;set;}
public int ScrollKe{get;set;}
public bool IsProcessing{get;set;}
public bool IsStopScroll{get;set;}
public AppSettings Cfg{get;set;}
public System.Collections.Generic.List<LeadTarget> Targets{get;set;}
public System.Collections.Generic.List<Lead> Results{get;set;}
public System.Collections.Generic.List<Log> Logs{get;set;}
public System.Collections.Generic.List<string> ListIds{get;set;}
public System.Collections.Generic.List<string> ListIdsStr{get;set;}
public int JmlInsert{get;set;}
public int JmlUpdate{get;set;}
public int JmlIgnored{get;set;}
public System.DateTime LastUpdate{get;set;}
/// <summary>
/// Every list starts empty rather than null. Page and ScrollKe start at 1, not 0. LastUpdate is
/// UTC.
/// </summary>
public AppSession(string code,string name,AppSettings cfg){Code=code;Name=name;LastProcess="";SearchKeyword="";Category="";TargetLimit=10;IsDebug=false;IsLoadImage=false;
Page=1;ScrollKe=1;IsProcessing=false;IsStopScroll=false;Cfg=cfg;Targets=new System.Collections.Generic.List<LeadTarget>();
Results=new System.Collections.Generic.List<Lead>();Logs=new System.Collections.Generic.List<Log>();
ListIds=new System.Collections.Generic.List<string>();ListIdsStr=new System.Collections.Generic.List<string>();
JmlInsert=0;JmlUpdate=0;JmlIgnored=0;LastUpdate=System.DateTime.UtcNow;}
/// <summary>
/// Keeps the given lists themselves, not copies, so later changes by the caller show here. A null
/// argument replaces the list with null. LastUpdate is refreshed in UTC.
/// </summary>
public void SetData(System.Collections.Generic.List<Lead> results,System.Collections.Generic.List<Log> logs){Results=results;Logs=logs;
LastUpdate=System.DateTime.UtcNow;}
}}
