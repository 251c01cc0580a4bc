/*
 * Keeps a fixed in-memory catalogue of shop entries (weapons grouped by country and kind, then
 * player characters and mechs) in one static list, and offers static lookups over it by id, type,
 * country and category. The list is built by a static field initializer the first time the class
 * is touched, so the lookups need no instance and no setup call; the MonoBehaviour part only keeps
 * its GameObject alive across scene loads. Every lookup scans the list in declaration order, so
 * where several entries match, the one written first wins. Three string helpers join a list into a
 * dot-separated string, split a string back into a list, and test membership by exact match.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Deriving from MonoBehaviour matters only for Awake; all data and queries are static and shared
/// by every instance, and they work even when no instance exists in the scene.
/// </summary>
public class DataShop : MonoBehaviour {
	/// <summary>
	/// Shared static dictionary that starts empty and is never filled or read by the methods here.
	/// Being static, anything stored in it lasts for the whole run, not just one scene.
	/// </summary>
	public static Dictionary <string , Items> listWeapon = new Dictionary<string, Items>();
	/// <summary>
	/// Static slot for a single catalogue entry, shared by all code that reads DataShop. Nothing in
	/// this class assigns it, so it holds the default value of Items until outside code sets it.
	/// </summary>
	public static Items currentWeapon;
	/// <summary>
	/// The whole catalogue, built once in this initializer. Block comments group the entries by
	/// country and weapon kind (sub machine gun, sniper, assault), then pistols, knives, heavy
	/// guns, characters and robots. Each entry passes the same run of arguments: a numeric code, a
	/// name, a folder path, an asset name, a hover image path, a display text in the form "Lvl n |
	/// Mag n | Dmg word", then numbers, an animation name, a float, and several type or country
	/// strings. The first argument differs in every entry. The entry that opens with 10 passes one
	/// extra trailing argument, so the Items constructor must also accept that longer form.
	/// </summary>
	public static List<Items> itemsList = new List<Items>(){

		//------------------------item German subm-------------------
		//GERMANY SUB MACHINE GUN
		new Items(1,"sandstorm","Weapon/german/subm/","german_gun_subm_default","Weapon/Hover/hover_default","Lvl 1 | Mag 32 | Dmg medium ",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",0,0),
		new Items(2,"sandstorm","Weapon/german/subm/","german_gun_subm_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 1 | Mag 32 | Dmg medium ",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(3,"swimwithshark","Weapon/german/subm/","german_gun_subm_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 1 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(4,"freezingmybuttoff","Weapon/german/subm/","german_gun_subm_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 1 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(5,"futuristic","Weapon/german/subm/","german_gun_subm_futuristic","Weapon/Hover/hover_futuristic","Lvl 1 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(6,"junglefever","Weapon/german/subm/","german_gun_subm_junglefever","Weapon/Hover/hover_junglefever","Lvl 3 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,3),
		new Items(7,"makelovenotwar","Weapon/german/subm/","german_gun_subm_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 3 | Mag 32 | Dmg medium",10,32,150,5,"weaponanimation",0.175f,"SMG","GER","SMG",1000,3),
		new Items(8,"pitchblack","Weapon/german/subm/","german_gun_subm_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 1 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(9,"pitchblack","Weapon/german/subm/","german_gun_subm_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 1 | Mag 32 | Dmg medium",10,32,100,5,"weaponanimation",0.175f,"SMG","GER","SMG",300,1),
		new Items(10,"coolstory","Weapon/german/subm/","german_gun_subm_coolstory",
		          "Weapon/Hover/hover_coolstory",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,32,150,5,"weaponanimation",0.175f, "SMG", "GER", "SMG", 1000,3,441),
		new Items(11,"german_gun_subm_fromthefuture","Weapon/german/subm/","german_gun_subm_fromthefuture",
			          "Weapon/Hover/hover_fromthefuture",
			          "Lvl 10 | Mag 35 | Dmg medium",
			          10,35,150,5,"weaponanimation",0.175f, "SMG", "GER", "SMG", 1000,10),

		//--------------------------------------item USA subm----------------------------------//
		//AMERICA SUB MACHINE GUN
		new Items(21,"default","Weapon/american/subm/","american_gun_subm_default",
		          "Weapon/Hover/hover_default",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "xSMG", "USA", "SMG", 100, 3),
		new Items(22,"sandstorm","Weapon/american/subm/","american_gun_subm_sandstorm",
		          "Weapon/Hover/hover_sandstorm",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(23,"swimwithshark","Weapon/american/subm/","american_gun_subm_swimmingwithsharks",
		          "Weapon/Hover/hover_swimmingwithsharks",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(24,"freezingmybuttoff","Weapon/american/subm/","american_gun_subm_freezingmybuttoff",
		          "Weapon/Hover/hover_freezingmybuttoff",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(25,"futuristic","Weapon/american/subm/","american_gun_subm_futuristic",
		          "Weapon/Hover/hover_futuristic",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(26,"junglefever","Weapon/american/subm/","american_gun_subm_junglefever",
		          "Weapon/Hover/hover_junglefever",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(27,"makelovenotwar","Weapon/american/subm/","american_gun_subm_makelovenotwar",
		          "Weapon/Hover/hover_makelovenotwar",
		          "Lvl 6 | Mag 32 | Dmg medium",
		          10,35,150,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 1200, 6),
		new Items(28,"pitchblack","Weapon/american/subm/","american_gun_subm_pitchblack",
		          "Weapon/Hover/hover_pitchblack",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(29,"pitchblack","Weapon/american/subm/","american_gun_subm_bloodyhell",
		          "Weapon/Hover/hover_bloodyhell",
		          "Lvl 3 | Mag 32 | Dmg medium",
		          10,35,100,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 400, 3),
		new Items(30,"coolstory","Weapon/american/subm/","american_gun_subm_coolstory",
		          "Weapon/Hover/hover_coolstory",
		          "Lvl 6 | Mag 32 | Dmg medium",
		          10,35,150,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 1200, 6),

		new Items(31,"german_gun_subm_fromthefuture","Weapon/american/subm/","american_gun_subm_fromthefuture",
			          "Weapon/Hover/hover_fromthefuture",
			          "Lvl 15 | Mag 35 | Dmg medium",
			          10,35,150,5,"weaponanimation",0.175f, "SMG", "USA", "SMG", 1200, 15),

		//--------------------------------------------item RUS subm------------------------------------------//
		//RUSSIAN SUB MACHINE GUN
		new Items(41,"default","Weapon/russian/subm/","russian_gun_subm_default","Weapon/Hover/hover_default","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(42,"sandstorm","Weapon/russian/subm/","russian_gun_subm_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(43,"swimwithshark","Weapon/russian/subm/","russian_gun_subm_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(44,"freezingmybuttoff","Weapon/russian/subm/","russian_gun_subm_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(45,"futuristic","Weapon/russian/subm/","russian_gun_subm_futuristic","Weapon/Hover/hover_futuristic","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(46,"junglefever","Weapon/russian/subm/","russian_gun_subm_junglefever","Weapon/Hover/hover_junglefever","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(47,"makelovenotwar","Weapon/russian/subm/","russian_gun_subm_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 7 | Mag 40 | Dmg medium",10,40,200,5,"weaponanimation",0.175f,"SMG","RUS","SMG",1500,7),
		new Items(48,"pitchblack","Weapon/russian/subm/","russian_gun_subm_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(49,"pitchblack","Weapon/russian/subm/","russian_gun_subm_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 5 | Mag 40 | Dmg medium",10,40,150,5,"weaponanimation",0.175f,"SMG","RUS","SMG",600,5),
		new Items(50,"coolstory","Weapon/russian/subm/","russian_gun_subm_coolstory","Weapon/Hover/hover_coolstory","Lvl 7 | Mag 40 | Dmg medium",10,40,200,5,"weaponanimation",0.175f,"SMG","RUS","SMG",1500,7),
		new Items(51,"german_gun_subm_fromthefuture","Weapon/russian/subm/","russian_gun_subm_fromthefuture","Weapon/Hover/hover_fromthefuture","Lvl 20 | Mag 42 | Dmg medium",10,42,200,5,"weaponanimation",0.175f,"SMG","RUS","SMG",1500,20),


		//--------------------------------------------item German sniper------------------------------------------//
		//GERMANY SNIPER
		new Items(101,"default","Weapon/german/sniper/","german_gun_sniper_default","Weapon/Hover/hover_default","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(102,"sandstorm","Weapon/german/sniper/","german_gun_sniper_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(103,"swimwithshark","Weapon/german/sniper/","german_gun_sniper_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(104,"freezingmybuttoff","Weapon/german/sniper/","german_gun_sniper_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(105,"futuristic","Weapon/german/sniper/","german_gun_sniper_futuristic","Weapon/Hover/hover_futuristic","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(106,"junglefever","Weapon/german/sniper/","german_gun_sniper_junglefever","Weapon/Hover/hover_junglefever","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(107,"makelovenotwar","Weapon/german/sniper/","german_gun_sniper_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 18 | Mag 10 | Dmg ultimate",10,10,80,5,"weaponanimation",1.5f,"Sniper","GER","SMG",5000,18),
		new Items(108,"pitchblack","Weapon/german/sniper/","german_gun_sniper_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(109,"pitchblack","Weapon/german/sniper/","german_gun_sniper_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 15 | Mag 10 | Dmg ultimate",10,10,60,5,"weaponanimation",1.5f,"Sniper","GER","SMG",3000,15),
		new Items(110,"coolstory","Weapon/german/sniper/","german_gun_sniper_coolstory","Weapon/Hover/hover_coolstory","Lvl 18 | Mag 10 | Dmg ultimate",10,10,80,5,"weaponanimation",1.5f,"Sniper","GER","SMG",5000,18),

		//--------------------------------------------item Usa sniper------------------------------------------//
		//USA SNIPER
		new Items(121,"default","Weapon/american/sniper/","american_gun_sniper_default","Weapon/Hover/hover_default","Lvl 8 | Mag 6 | Dmg ultimate",10,6,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,8),
		new Items(122,"sandstorm","Weapon/american/sniper/","american_gun_sniper_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(123,"swimwithshark","Weapon/american/sniper/","american_gun_sniper_swimmingwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(124,"freezingmybuttoff","Weapon/american/sniper/","american_gun_sniper_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(125,"futuristic","Weapon/american/sniper/","american_gun_sniper_futuristic","Weapon/Hover/hover_futuristic","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(126,"junglefever","Weapon/american/sniper/","american_gun_sniper_junglefever","Weapon/Hover/hover_junglefever","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(127,"makelovenotwar","Weapon/american/sniper/","american_gun_sniper_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 19 | Mag 12 | Dmg ultimate",10,12,80,5,"weaponanimation",1.5f,"Sniper","USA","SMG",6000,19),
		new Items(128,"pitchblack","Weapon/american/sniper/","american_gun_sniper_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(129,"pitchblack","Weapon/american/sniper/","american_gun_sniper_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 17 | Mag 12 | Dmg ultimate",10,12,60,5,"weaponanimation",1.5f,"Sniper","USA","SMG",3500,17),
		new Items(130,"coolstory","Weapon/american/sniper/","american_gun_sniper_coolstory","Weapon/Hover/hover_coolstory","Lvl 19 | Mag 12 | Dmg ultimate",10,12,80,5,"weaponanimation",1.5f,"Sniper","USA","SMG",6000,19),

		//--------------------------------------------item Rus sniper------------------------------------------//
		//RUSSIAN SNIPER
		new Items(141,"default","Weapon/russian/sniper/","russian_gun_sniper_default","Weapon/Hover/hover_default","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(142,"sandstorm","Weapon/russian/sniper/","russian_gun_sniper_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(143,"swimwithshark","Weapon/russian/sniper/","russian_gun_sniper_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(144,"freezingmybuttoff","Weapon/russian/sniper/","russian_gun_sniper_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(145,"futuristic","Weapon/russian/sniper/","russian_gun_sniper_futuristic","Weapon/Hover/hover_futuristic","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(146,"junglefever","Weapon/russian/sniper/","russian_gun_sniper_junglefever","Weapon/Hover/hover_junglefever","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(147,"makelovenotwar","Weapon/russian/sniper/","russian_gun_sniper_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 21 | Mag 14 | Dmg ultimate",10,14,80,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",7000,21),
		new Items(148,"pitchblack","Weapon/russian/sniper/","russian_gun_sniper_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(149,"pitchblack","Weapon/russian/sniper/","russian_gun_sniper_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 19 | Mag 14 | Dmg ultimate",10,14,60,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",4000,19),
		new Items(150,"coolstory","Weapon/russian/sniper/","russian_gun_sniper_coolstory","Weapon/Hover/hover_coolstory","Lvl 21 | Mag 14 | Dmg ultimate",10,14,80,5,"weaponanimation",1.5f,"Sniper","RUS","SMG",7000,21),

		//--------------------------------------------item Germany assault------------------------------------------//
		//GERMAN ASSAULT
		new Items(201,"default","Weapon/german/assault/","german_gun_assault_default","Weapon/Hover/hover_default","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(202,"sandstorm","Weapon/german/assault/","german_gun_assault_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(203,"swimwithshark","Weapon/german/assault/","german_gun_assault_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(204,"freezingmybuttoff","Weapon/german/assault/","german_gun_assault_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(205,"futuristic","Weapon/german/assault/","german_gun_assault_futuristic","Weapon/Hover/hover_futuristic","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(206,"junglefever","Weapon/german/assault/","german_gun_assault_junglefever","Weapon/Hover/hover_junglefever","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(207,"makelovenotwar","Weapon/german/assault/","german_gun_assault_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 30 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",15000,30),
		new Items(208,"pitchblack","Weapon/german/assault/","german_gun_assault_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(209,"pitchblack","Weapon/german/assault/","german_gun_assault_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 25 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",10000,25),
		new Items(210,"coolstory","Weapon/german/assault/","german_gun_assault_coolstory","Weapon/Hover/hover_coolstory","Lvl 30 | Mag 60 | Dmg high",10,60,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",15000,35),
		new Items(211,"german_gun_subm_fromthefuture","Weapon/german/assault/","german_gun_assault_fromthefuture","Weapon/Hover/hover_fromthefuture","Lvl 40 | Mag 70 | Dmg high",10,70,300,5,"weaponanimation",0.5f,"SMG","GERS","SMG",20000,40),
		//--------------------------------------------item USA assault------------------------------------------//
		new Items(221,"default","Weapon/american/assault/","american_gun_assault_default","Weapon/Hover/hover_default","Lvl 4 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,4),
		new Items(222,"sandstorm","Weapon/american/assault/","american_gun_assault_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(223,"swimwithshark","Weapon/american/assault/","american_gun_assault_swimmingwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(224,"freezingmybuttoff","Weapon/american/assault/","american_gun_assault_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(225,"futuristic","Weapon/american/assault/","american_gun_assault_futuristic","Weapon/Hover/hover_futuristic","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(226,"junglefever","Weapon/american/assault/","american_gun_assault_junglefever","Weapon/Hover/hover_junglefever","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(227,"makelovenotwar","Weapon/american/assault/","american_gun_assault_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 11 | Mag 20 | Dmg high",10,20,150,5,"weaponanimation",0.5f,"assault","USA","SMG",1300,11),
		new Items(228,"pitchblack","Weapon/american/assault/","american_gun_assault_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(229,"pitchblack","Weapon/american/assault/","american_gun_assault_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 8 | Mag 20 | Dmg high",10,20,100,5,"weaponanimation",0.5f,"assault","USA","SMG",800,8),
		new Items(230,"coolstory","Weapon/american/assault/","american_gun_assault_coolstory","Weapon/Hover/hover_coolstory","Lvl 11 | Mag 20 | Dmg high",10,20,150,5,"weaponanimation",0.5f,"assault","USA","SMG",1300,11),
		new Items(231,"german_gun_subm_fromthefuture","Weapon/american/assault/","american_gun_assault_fromthefuture","Weapon/Hover/hover_fromthefuture","Lvl 17 | Mag 25 | Dmg high",10,25,150,5,"weaponanimation",0.5f,"assault","USA","SMG",1300,17),

		//--------------------------------------------item Russia assault------------------------------------------//
		new Items(241,"default","Weapon/russian/assault/","russian_gun_assault_default","Weapon/Hover/hover_default","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(242,"sandstorm","Weapon/russian/assault/","russian_gun_assault_sandstorm","Weapon/Hover/hover_sandstorm","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(243,"swimwithshark","Weapon/russian/assault/","russian_gun_assault_swimwithsharks","Weapon/Hover/hover_swimmingwithsharks","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(244,"freezingmybuttoff","Weapon/russian/assault/","russian_gun_assault_freezingmybuttoff","Weapon/Hover/hover_freezingmybuttoff","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(245,"futuristic","Weapon/russian/assault/","russian_gun_assault_futuristic","Weapon/Hover/hover_futuristic","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(246,"junglefever","Weapon/russian/assault/","russian_gun_assault_junglefever","Weapon/Hover/hover_junglefever","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(247,"makelovenotwar","Weapon/russian/assault/","russian_gun_assault_makelovenotwar","Weapon/Hover/hover_makelovenotwar","Lvl 21 | Mag 25 | Dmg high",10,25,150,5,"weaponanimation",0.5f,"assault","RUS","SMG",1400,21),
		new Items(248,"pitchblack","Weapon/russian/assault/","russian_gun_assault_pitchblack","Weapon/Hover/hover_pitchblack","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(249,"pitchblack","Weapon/russian/assault/","russian_gun_assault_bloodyhell","Weapon/Hover/hover_bloodyhell","Lvl 19 | Mag 25 | Dmg high",10,25,100,5,"weaponanimation",0.5f,"assault","RUS","SMG",900,19),
		new Items(250,"coolstory","Weapon/russian/assault/","russian_gun_assault_coolstory","Weapon/Hover/hover_coolstory","Lvl 21 | Mag 25 | Dmg high",10,25,150,5,"weaponanimation",0.5f,"assault","RUS","SMG",1400,21),

		//--------------------------------------------item Pistol 3 tea------------------------------------------//
		new Items(301,"German_gun_pistol_default","WeaPon/German/pistol_knife_heavy/","german_gun_pistol_default",string.Empty,"Lvl 0 | Mag 6 | Dmg high",110,6,20,5,"weaponanimation",1f,"xSniper","USA","Pistol",0,1),
		new Items(302,"american_gun_pistol_default","WeaPon/american/pistol_knife_heavy/","american_gun_pistol_default",string.Empty,"Lvl 10 | Mag 15 | Dmg high",110,15,20,5,"weaponanimation",1f,"Pistol","USA","Pistol",500,10),
		new Items(303,"russian_gun_pistol_default","WeaPon/russian/pistol_knife_heavy/","russian_gun_pistol_default",string.Empty,"Lvl 7 | Mag 18 | Dmg high",110,18,20,5,"weaponanimation",1f,"Pistol","USA","Pistol",700,7),

		//--------------------------------------------item knife 3 tea------------------------------------------//
		new Items(402,"american_gun_pistol_default","WeaPon/american/pistol_knife_heavy/","american_gun_knife_default","Weapon/Hover/hover_american_knife","Lvl 22 | Dmg high",110,0,0,5,"weaponanimation",1f,"Knife","USA","Knife",600,22),
		new Items(401,"German_gun_pistol_default","WeaPon/German/pistol_knife_heavy/","german_gun_knife_default","Weapon/Hover/hover_german_knife","Lvl 1 | Dmg high",110,0,0,5,"weaponanimation",1f,"Knife","USA","Knife",0,1),
		new Items(403,"russian_gun_pistol_default","WeaPon/russian/pistol_knife_heavy/","russian_gun_knife_default","Weapon/Hover/hover_russian_knife","Lvl 26 | Dmg high",110,0,0,5,"weaponanimation",1f,"Knife","USA","Knife",700,26),

		//--------------------------------------------item heavy  3 tea------------------------------------------//
		new Items(501,"american_gun_pistol_default","WeaPon/american/pistol_knife_heavy/","american_gun_heavy_default","Weapon/Hover/hover_bloodyhell","Lvl 17 | Mag 120 | Dmg medium",110,120,200,5,"weaponanimation",1f,"Heavy","USA","SMG",4000,17),
		new Items(502,"German_gun_pistol_default","WeaPon/German/pistol_knife_heavy/","german_gun_heavy_default","Weapon/Hover/hover_bloodyhell","Lvl 19 | Mag 130 | Dmg medium",110,130,200,5,"weaponanimation",1f,"Heavy","USA","SMG",5000,19),
		new Items(503,"russian_gun_pistol_default","WeaPon/russian/pistol_knife_heavy/","russian_gun_heavy_default","Weapon/Hover/hover_bloodyhell","Lvl 15 | Mag 100 | Dmg medium",110,100,200,5,"weaponanimation",1f,"Heavy","USA","SMG",3000,15),
		new Items(504,"american_gun_bar_default","WeaPon/other/","american_gun_bar_default","Weapon/Hover/hover_bloodyhell","Lvl 11 | Mag 45 | Dmg medium",110,45,100,5,"weaponanimation",1f,"Heavy","USA","SMG",1000,11),
		new Items(505,"bristish_gun_subm_default","WeaPon/other/","bristish_gun_subm_default","Weapon/Hover/hover_bloodyhell","Lvl 7 | Mag 40 | Dmg medium",110,40,100,5,"weaponanimation",1f,"Heavy","USA","SMG",700,7),
		new Items(506,"townpp_gun_m3_default","WeaPon/town_people/","townpp_gun_m3_default","Weapon/Hover/hover_bloodyhell","Lvl 4 | Mag 35 | Dmg medium",110,35,90,5,"weaponanimation",1f,"Heavy","USA","SMG",600,4),

		//--------------------------------------------item character------------------------------------------//
		new Items(901,"player_01","Shop/","menu_char_selection_01","Images/icon_character/hover_901",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",0,1),
		new Items(902,"player_02","Shop/","menu_char_selection_02","Images/icon_character/hover_902",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",0,1),
		new Items(903,"player_03","Shop/","menu_char_selection_03","Images/icon_character/hover_903",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",0,1),
		new Items(904,"player_04","Shop/","menu_char_selection_04","Images/icon_character/hover_904",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",0,1),
		new Items(905,"player_05","Shop/","menu_char_selection_05","Images/icon_character/hover_905",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",2000,7),
		new Items(906,"player_06","Shop/","menu_char_selection_06","Images/icon_character/hover_906",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",3000,9),
		new Items(907,"player_07","Shop/","menu_char_selection_07","Images/icon_character/hover_907",  "",0,0,0,0,"weaponanimation",1f,"Player","USA","Player",5000,12),
	  
		//--------------------------------------------item  robot------------------------------------------//
		new Items(1001,"player_08","Shop/","menu_mech_selection_01","Images/icon_character/hover_mech01","lvl 0",0,0,0,0,"weaponanimation",1f,"Robo","USA","Mech",0,0),
		new Items(1002,"player_09","Shop/","menu_mech_selection_02","Images/icon_character/hover_mech02","lvl 16",0,0,0,0,"weaponanimation",1f,"Robo","USA","Mech",1500,16),
		new Items(1003,"player_10","Shop/","menu_mech_selection_03","Images/icon_character/hover_mech03","lvl 15",0,0,0,0,"weaponanimation",1f,"Robo","USA","Mech",500,15),
		new Items(1004,"player_11","Shop/","menu_mech_selection_04","Images/icon_character/hover_mech04","lvl 14",0,0,0,0,"weaponanimation",1f,"Robo","USA","Mech",500,14)
	};

	/// <summary>
	/// Unity calls Awake once, when the component is loaded, before the component's Start.
	/// </summary>
	void Awake(){
		// Marks this object's GameObject so that loading a new scene does not destroy it. The
		// static catalogue does not depend on this, because it lives for the whole run either way.
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Returns the first entry whose itemId equals id, scanning from the top of itemsList. If
	/// nothing matches, List.Find returns the default value of Items (null when Items is a class),
	/// so callers must check the result before using it.
	/// </summary>
	public static Items GetByID(int id){
		// List.Find runs the predicate on each element in order and stops at the first match, so
		// the cost grows with the position of the entry, up to the full length of the list.
		return itemsList.Find(m => m.itemId == id);
	}

	/// <summary>
	/// Finds one entry by country code and type. A country of 0 acts as a wildcard that ignores
	/// country. Both branches return only the first match in list order, or the default value of
	/// Items when nothing matches.
	/// </summary>
	public static Items GetByCountryAndType(int country, string type){
		// The zero check comes first, so 0 never has to equal any entry's itemCountry. Any other
		// value, including negative ones, goes to the exact-match branch below.
		if(country == 0)
		{
			// Wildcard case: only itemType is compared, with plain equality and no trimming. For
			// example GetByCountryAndType(0, "SMG") gives the earliest entry in the list whose
			// itemType is exactly "SMG", from whatever country.
			return itemsList.Find(m => m.itemType == type);
		}
		
		// Both conditions must hold. Unlike GetByType, this comparison does not trim, so a type
		// with stray spaces around it finds nothing here even when GetByType would match it.
		return itemsList.Find(m => m.itemCountry == country && m.itemType == type);
	}

	/// <summary>
	/// Returns every entry of the given type, in catalogue order. The result is a new list, so
	/// callers can change it without touching itemsList.
	/// </summary>
	public static List<Items> GetByType(string type){

		// Both sides are trimmed before the ordinal, case-sensitive comparison, so " SMG " matches
		// an itemType of "SMG" but "smg" does not. A null type, or a null itemType on an entry
		// reached by the scan, throws NullReferenceException. When nothing matches, FindAll
		// returns an empty list, not null.
		return itemsList.FindAll(m => m.itemType.ToString().Trim() == type.Trim());
	}

	/// <summary>
	/// Filters by type and by the entry's category field together. The second parameter is compared
	/// with category, not with itemCountry.
	/// </summary>
	public static List<Items> GetByTypeAndCountry(string type,string category){
		// Only the type side is trimmed. category must equal the argument exactly, so a category
		// with padding on either side excludes the entry. No match gives an empty list.
		return itemsList.FindAll(m => m.itemType.ToString().Trim() == type.Trim() && m.category == category);
	}

	/// <summary>
	/// Joins the strings with a '.' after every element, including the last. ["a","b"] becomes
	/// "a.b.", and an empty list gives an empty string. A null list throws when the foreach starts.
	/// </summary>
	public static string ConvertListToString(List<string> list){
		// Starting from an empty string, not null, means an empty input returns "" and the
		// concatenation never works on a null value.
		string s = string.Empty;
		// Elements are appended in list order, so the output keeps the caller's ordering. A null
		// element adds just "." because concatenating null gives an empty string.
		foreach (string i in list) {
			// Each += builds a new string, so the time spent grows with the square of the total
			// length for long lists. The separator is always '.', so an element that already
			// contains '.' cannot be told apart after a split.
			s += i+".";
		}
		// Because every element ends in '.', a non-empty result always ends with the separator.
		// Callers that split it again get one extra trailing element.
		return s;
	}

	/// <summary>
	/// Splits stringConvert on the given character and copies the pieces into a new list. Paired
	/// with ConvertListToString and '.', "a.b." comes back as ["a","b",""]: the trailing separator
	/// adds a final empty string. A null stringConvert throws NullReferenceException.
	/// </summary>
	public static List<string> ConvertStringToList(string stringConvert,char charactor){
		// A fresh list is returned on every call, so callers own it and can change it freely.
		var list = new List<string> ();
		// String.Split keeps empty pieces: "a..b" gives "a", "", "b", and an empty input gives one
		// empty string, so the list is never empty.
		var parts = stringConvert.Split (charactor);

		// Pieces are copied in the order they appear in the source string.
		foreach (var item in parts) {
			// String.Split returns empty strings, not nulls, for neighbouring or trailing
			// separators, so those empty pieces pass this check and are added.
			if(item != null){
				// Duplicates are kept, so "x.x" gives two "x" entries.
				list.Add(item);
			}
		}
		// The list holds at least one element whenever stringConvert is not null, because Split
		// always returns at least one piece.
		return list;
	}

	/// <summary>
	/// Reports whether itemcheck occurs in list, using ordinal, case-sensitive string equality. An
	/// empty list gives false, and a null list throws when the foreach starts.
	/// </summary>
	public static bool CheckExitItem(List<string> list, string itemcheck){

		// A linear scan in list order. Its cost grows with the list length when the item is
		// missing or near the end.
		foreach (string s in list) {
			// C# == on strings compares their contents, not references. "Ab" does not equal "ab",
			// and a null itemcheck matches only a null element.
			if(s == itemcheck){
				// Returns at the first match, so duplicates later in the list are never visited.
				return true;
			}
		}
		// Reached only after every element has been compared without a match, which includes the
		// empty-list case.
		return false;
		
	}
}
