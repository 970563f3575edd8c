/*
 * Sends pile spring stiffnesses from the results module to the robot side as elastic supports
 * along each selected pile, through RobotGeoManager. ShowSendOptionsForRobotPopUp asks the user
 * which stiffness kinds to send and returns them packed as a bool array. One of the
 * SendDataToRobot overloads then unpacks that array, deletes the existing supports on every
 * selected pile and writes new ones. The single-service path writes supports on the first pile
 * through WriteSupports and copies them to the other piles, while the list overload writes each
 * result onto the pile with the matching Id. All sending paths poll a caller-owned ref flag
 * through IsSendingAborted, which removes partial work and restores the minimized main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GeoRobot;
using GeoRobot.Resource;
using RobotGeo.View;
using RobotGeo.ViewModel;

namespace ResultsModule
{
    public class RobotSend
	{
		/// <summary>
		/// Returns the chosen stiffness kinds as the table built by ConvertToBoolTable. It returns
		/// an empty array when the robot is inactive or not connected, no data is selected, the
		/// dialog is cancelled or nothing sendable is chosen, so callers can test Length == 0 to
		/// skip sending.
		/// </summary>
		public static bool[] ShowSendOptionsForRobotPopUp()
		{
			if (RobotGeoData.GetThis.IsActiveRobot)
			{
				// The manager is disposed in the finally block on every exit from the try,
				// including the early return of the bool table.
				var robotGeoManager = RobotGeoManager.GetNewThis;
				try
				{
					if (robotGeoManager.IsRobotConnected)
					{
						if (RobotGeoData.GetThis.IsSelectedData)
						{
							var window = new SendOptionsForRobotPopUp();
							// The dialog's third option group is enabled only when more than one
							// pile is selected.
							if (RobotGeoData.GetThis.Piles.Count > 1)
							{
								window.IsEnable_ThirdBorder = true;
							}

                            window.Owner = Application.Current.MainWindow;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
							window.ShowDialog();
                            var result = window.DialogResult;
							if (result == true)
							{
								// The choices are cloned before the window is closed.
								var robotPileK = window.ResultsClone();
								window.Close();
								// On a valid choice the main window stays minimized after this
								// method returns; the send methods restore it later.
								Application.Current.MainWindow.WindowState = WindowState.Minimized;

								// A selection counts only if it holds something sendable. Without
								// the pull pile option only kx or kt count; with it, any of kx,
								// kt, kr, kp or kb does. The same test guards both send overloads.
								if ((!robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt)) 
								    || (robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt || robotPileK.kr || robotPileK.kp || robotPileK.kb)))
								{
									return robotPileK.ConvertToBoolTable;
								}
						
								Application.Current.MainWindow.WindowState = WindowState.Normal;
								MessageBox.Show(RobotGeoStrings.PopupSendNothing, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
							}
						}			
					}
					else
					{
						MessageBox.Show(RobotGeoStrings.RobotNotActive, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
				finally
				{
					if (robotGeoManager != null)
					{
						((IDisposable)robotGeoManager).Dispose();
					}
				}
			}
			return new bool[0];
		}

		/// <summary>
		/// Requires a non-empty kxResults list, an active and connected robot and selected data;
		/// otherwise it does nothing, except that a disconnected robot shows a message and closes
		/// the main window. If the bool table cannot be converted, nothing is sent either.
		/// </summary>
		public static void InnerSendDataToRobot(IResultsService resultsService,
			bool[] robotPileKAsTable, ref bool isNotAbordedSendDataToRobot)
		{
			if (resultsService.kxResults != null)
			{
				if (resultsService.kxResults.Count > 0)
				{
					if (RobotGeoData.GetThis.IsActiveRobot)
					{
						var robotGeoManager = (RobotGeoManager)RobotGeoManager.GetNewThis;
						try
						{
							if (robotGeoManager.IsRobotConnected)
							{
								if (RobotGeoData.GetThis.IsSelectedData)
								{
									var robotPileK = default(RobotPileK);
									var flag = robotPileK.ConvertFromBoolTable(robotPileKAsTable);
									if (flag)
									{
										Application.Current.MainWindow.WindowState = WindowState.Minimized;
										if ((!robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt))
										    || (robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt || robotPileK.kr || robotPileK.kp || robotPileK.kb)))
										{
											// Existing supports on every selected pile are removed
											// before writing. This abort check passes false
											// because nothing new has been written yet.
											foreach (var current in RobotGeoData.GetThis.Piles)
											{
												if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, false))
												{
													return;
												}
												robotGeoManager.DeleteSupport(current.Id);
											}

											// WriteSupports may return early on abort; the main
											// window is still restored below.
											WriteSupports(resultsService, robotPileK, robotGeoManager, ref isNotAbordedSendDataToRobot);
										}
										else
										{
											Application.Current.MainWindow.WindowState = WindowState.Normal;
											MessageBox.Show(RobotGeoStrings.PopupSendNothing, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
											return;
										}
										Application.Current.MainWindow.WindowState = WindowState.Normal;
									}
								}
							}
							else
							{
								MessageBox.Show(RobotGeoStrings.RobotNotActive, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
								Application.Current.MainWindow.Close();
								return;
							}
						}
						finally
						{
							if (robotGeoManager != null)
							{
								((IDisposable)robotGeoManager).Dispose();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the springs at the supports on the first selected pile, at the support levels below
		/// its top node, and copies them to the other piles by the offset of their tops.
		/// </summary>
		public static void WriteSupports(IResultsService resultsService, RobotPileK robotPileK, RobotGeoManager robotGeoManager, ref bool isNotAbordedSendDataToRobot)
		{
			// With only kr, kp or kb set, nothing is written unless the pull pile option is on.
			if (robotPileK.kx || robotPileK.kt || robotPileK.isPullPileEnabled)
			{
				// Depths are measured from the first kx result. For example, a first Z of 2.0 and
				// a result at Z = 5.0 give zDelta2 = 3.0, so that support sits 3.0 from the top
				// node in Z.
				var zDelta = -resultsService.kxResults[0].Z;
				var robotGeoPile = RobotGeoData.GetThis.Piles[0];
				var num = robotGeoPile.Id;
				var getTopNode = robotGeoPile.GetTopNode;
				var getBottomNode = robotGeoPile.GetBottomNode;
				var getDirectionVector = robotGeoPile.GetDirectionVector;
				// These are the slopes of the pile axis per unit Z, used to move an inclined
				// pile's supports along its axis. For example, direction (1, 0, 2) gives num2 =
				// 0.5, so zDelta2 = 3.0 shifts X by 1.5.
				var num2 = getDirectionVector.X / getDirectionVector.Z;
				var num3 = getDirectionVector.Y / getDirectionVector.Z;
				var flag2 = false;
				const int digits = 5;
				var num4 = 0.0;
				var num5 = 0.0;
				// A pile counts as inclined when its length differs from its vertical length, by
				// exact comparison. Only then are the support angles set, as Math.Atan results in
				// radians rounded to five digits; atan(0.5) gives 0.46365.
				if (robotGeoPile.Length() != robotGeoPile.VerticalLength())
				{
					flag2 = true;
					num4 = Math.Round(Math.Atan(getDirectionVector.X / getDirectionVector.Z), digits);
					num5 = Math.Round(-Math.Atan(getDirectionVector.Y / getDirectionVector.Z), digits);
				}
				var count = resultsService.kxResults.Count;
				var list = new List<int>();
				for (var j = 0; j < count; j++)
				{
					// From here on the abort check passes true, so supports already written are
					// deleted on abort.
					if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, true))
					{
						return;
					}
					var flag3 = false;
					var bkx = 0.0;
					var bky = 0.0;
					var bkp = 0.0;
					var krx = 0;
					var kry = 0;
					var krz = 0;
					var zDelta2 = 0.0;
					if (robotPileK.kx)
					{
						var kxResults = resultsService.kxResults[j];
						zDelta2 = kxResults.Z + zDelta;
						bkx = kxResults.kxx;
						bky = kxResults.kxy;
						flag3 = true;
					}
					// kt is read only while j is inside ktResults. When both kx and kt are set,
					// the kt depth overrides the kx depth, and bkp takes kxx with the pull pile
					// option and kxy without it.
					if (robotPileK.kt && j < resultsService.ktResults.Count)
					{
						var ktResults = resultsService.ktResults[j];
						zDelta2 = ktResults.Z + zDelta;
						bkp = robotPileK.isPullPileEnabled ? ktResults.kxx : ktResults.kxy;
						flag3 = true;
					}
					// Pile parameters are added only at the last result index, with the depth
					// taken from kxResults even when kx is not selected. Rotational springs are
					// truncated to int, and each *_checked flag picks the user value over the
					// computed one.
					if (robotPileK.isPullPileEnabled && j == count - 1)
					{
						var pileParameters = resultsService.PileParameters[0];
						zDelta2 = resultsService.kxResults[j].Z + zDelta;
						if (robotPileK.kr)
						{
							if (pileParameters.Kr_checked)
							{
								krx = (int)pileParameters.Krx_user;
								kry = (int)pileParameters.Kry_user;
							}
							else
							{
								krx = (int)pileParameters.Krx;
								kry = (int)pileParameters.Kry;
							}
						}
						if (robotPileK.kb)
						{
							if (pileParameters.Kb_checked)
							{
								bkx += pileParameters.Kb_user;
								bky += pileParameters.Kb_user;
							}
							else
							{
								bkx += pileParameters.Kb;
								bky += pileParameters.Kb;
							}
						}
						if (robotPileK.kp)
						{
							bkp = (pileParameters.Kp_checked ? (bkp + pileParameters.Kp_user) : (bkp + pileParameters.Kp));
						}
						flag3 = true;
					}
					if (flag3)
					{
						// Levels where every stiffness is zero get no support; krz stays zero
						// throughout.
						if (bkx != 0.0 || bky != 0.0 || bkp != 0.0 || krx != 0 || kry != 0 || krz != 0)
						{
							var supportId = -1;
							if (!flag2)
							{
								supportId = robotGeoManager.SetSupport(num, getTopNode.X, getTopNode.Y, getTopNode.Z + zDelta2, bkx, bky, bkp, krx, kry, krz, 0.0, 0.0, 0.0);
							}
							else
							{
								supportId = robotGeoManager.SetSupport(num, getTopNode.X + num2 * zDelta2, getTopNode.Y + num3 * zDelta2, getTopNode.Z + zDelta2, bkx, bky, bkp, krx, kry, krz, 0.0, num4, num5);
							}
							// The IDs of the supports written on the first pile are kept so they
							// can be copied.
							list.Add(supportId);
						}
					}
				}
				if (list.Count > 0 && RobotGeoData.GetThis.Piles.Count > 1)
				{
					// Each other pile gets a copy of the first pile's supports, shifted by the X
					// and Y offset between top nodes. The Z offset is zero, so the copies keep the
					// first pile's elevations. The support selection is cleared and rebuilt on
					// each pass before CopySelectedSupport is called.
					for (var k = 1; k < RobotGeoData.GetThis.Piles.Count; k++)
					{
						if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, true))
						{
							return;
						}
						robotGeoManager.DeSelect(RobotGeoManager.RobotObjectType.Support);
						robotGeoManager.SelectingSupportByID(list);
						var robotGeoPile2 = RobotGeoData.GetThis.Piles[k];
						var getTopNode2 = robotGeoPile2.GetTopNode;
						var deltaX = getTopNode2.X - getTopNode.X;
						var deltaY = getTopNode2.Y - getTopNode.Y;
						robotGeoManager.CopySelectedSupport(deltaX, deltaY, 0.0);
					}
				}
			}
		}

		public static void SendDataToRobot(IResultsService resultsService, bool[] robotPileKAsTable, ref bool isNotAbordedSendDataToRobot)
		{
			RobotSend.InnerSendDataToRobot(resultsService, robotPileKAsTable, ref isNotAbordedSendDataToRobot);
		}

		
		/// <summary>
		/// Writes each result onto the pile whose Id matches it, with that pile's own depth
		/// reference and axis geometry, instead of copying from the first pile. One set of pile
		/// parameters applies to all piles. Unlike InnerSendDataToRobot, it returns silently when
		/// the robot is not connected.
		/// </summary>
		public static void SendDataToRobot(List<ComplexResults> results, PileDataModel resultsServicePileParameters_0, bool[] robotPileKAsTable, ref bool isNotAbordedSendDataToRobot)
		{
			{
				// Nothing is sent when the list is null or any result has a missing or empty list.
				if (results == null)
				{
					return;
				}
				// An empty list passes this check, so the supports on all selected piles are still
				// deleted and none are written.
				if (results.Count > 0)
				{
					foreach (var complexResults in results)
					{
						if (complexResults.ktResults == null || complexResults.ktResults.Count < 1
						    || complexResults.KtResults == null || complexResults.KtResults.Count < 1
						    || complexResults.kxResults == null || complexResults.kxResults.Count < 1
						    || complexResults.KxResults == null || complexResults.KxResults.Count < 1 )
						{
							return;
						}
					}
				}

				if (RobotGeoData.GetThis.IsActiveRobot)
				{
					var robotGeoManager = RobotGeoManager.GetNewThis;
					try
					{
						if (robotGeoManager.IsRobotConnected)
						{
							if (RobotGeoData.GetThis.IsSelectedData)
							{
								var robotPileK = default(RobotPileK);
								var flag = robotPileK.ConvertFromBoolTable(robotPileKAsTable);
								if (flag)
								{
									Application.Current.MainWindow.WindowState = WindowState.Minimized;
									if ((!robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt))
									    || (robotPileK.isPullPileEnabled && (robotPileK.kx || robotPileK.kt || robotPileK.kr || robotPileK.kp || robotPileK.kb)))
									{
										foreach (var current in RobotGeoData.GetThis.Piles)
										{
											if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, false))
											{
												return;
											}
											robotGeoManager.DeleteSupport(current.Id);
										}
                                        
										for (var i = 0; i < results.Count; i++)
										{
											if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, true))
											{
												return;
											}
											
											if (robotPileK.kx || robotPileK.kt || robotPileK.isPullPileEnabled)
											{
												var zDelta = -results[i].kxResults[0].Z;
												var findPileID = results[i].Id;
												// First throws InvalidOperationException when no
												// selected pile has the result's Id.
												var robotGeoPile = RobotGeoData.GetThis.Piles.Where(n => n.Id == findPileID).First();
												var num = robotGeoPile.Id;
												var getTopNode = robotGeoPile.GetTopNode;
												var getBottomNode = robotGeoPile.GetBottomNode;
												var getDirectionVector = robotGeoPile.GetDirectionVector;
												var num2 = getDirectionVector.X / getDirectionVector.Z;
												var num3 = getDirectionVector.Y / getDirectionVector.Z;
												var flag2 = false;
												const int digits = 5;
												var num4 = 0.0;
												var num5 = 0.0;
												if (robotGeoPile.Length() != robotGeoPile.VerticalLength())
												{
													flag2 = true;
													num4 = Math.Round(Math.Atan(getDirectionVector.X / getDirectionVector.Z), digits);
													num5 = Math.Round(-Math.Atan(getDirectionVector.Y / getDirectionVector.Z), digits);
												}
												var count = results[i].kxResults.Count;
												for (var j = 0; j < count; j++)
												{
													if (IsSendingAborted(ref isNotAbordedSendDataToRobot, robotGeoManager, true))
													{
														return;
													}
													var flag3 = false;
													var bkx = 0.0;
													var bky = 0.0;
													var bkp = 0.0;
													var krx = 0;
													var kry = 0;
													var krz = 0;
													var zDelta2 = 0.0;
													if (robotPileK.kx)
													{
														var kxResults = results[i].kxResults[j];
														zDelta2 = kxResults.Z + zDelta;
														bkx = kxResults.kxx;
														bky = kxResults.kxy;
														flag3 = true;
													}
													// Each result must hold at least as many ktResults
													// entries as kxResults entries, since both are
													// indexed by the same j.
													if (robotPileK.kt)
													{
														var ktResults = results[i].ktResults[j];
														zDelta2 = ktResults.Z + zDelta;
														bkp = robotPileK.isPullPileEnabled ? ktResults.kxx : ktResults.kxy;
														flag3 = true;
													}
													if (robotPileK.isPullPileEnabled && j == count - 1)
													{
														var pileParameters = resultsServicePileParameters_0;
														zDelta2 = results[i].kxResults[j].Z + zDelta;
														if (robotPileK.kr)
														{
															if (pileParameters.Kr_checked)
															{
																krx = (int)pileParameters.Krx_user;
																kry = (int)pileParameters.Kry_user;
															}
															else
															{
																krx = (int)pileParameters.Krx;
																kry = (int)pileParameters.Kry;
															}
														}
														if (robotPileK.kb)
														{
															if (pileParameters.Kb_checked)
															{
																bkx += pileParameters.Kb_user;
																bky += pileParameters.Kb_user;
															}
															else
															{
																bkx += pileParameters.Kb;
																bky += pileParameters.Kb;
															}
														}
														if (robotPileK.kp)
														{
															bkp = (pileParameters.Kp_checked ? (bkp + pileParameters.Kp_user) : (bkp + pileParameters.Kp));
														}
														flag3 = true;
													}
													if (flag3)
													{
														if (bkx != 0.0 || bky != 0.0 || bkp != 0.0 || krx != 0 || kry != 0 || krz != 0)
														{
															if (!flag2)
															{
																robotGeoManager.SetSupport(num, getTopNode.X, getTopNode.Y, getTopNode.Z + zDelta2, bkx, bky, bkp, krx, kry, krz, 0, 0, 0);
															}
															else
															{
																robotGeoManager.SetSupport(num, getTopNode.X + num2 * zDelta2, getTopNode.Y + num3 * zDelta2, getTopNode.Z + zDelta2, bkx, bky, bkp, krx, kry, krz, 0, num4, num5);
															}
														}
													}
												}
											}
										}
									}
									Application.Current.MainWindow.WindowState = WindowState.Normal;
								}
							}
						}
					}
					finally
					{
						if (robotGeoManager != null)
						{
							((IDisposable)robotGeoManager).Dispose();
						}
					}
				}
			}
		}


		/// <summary>
		/// Reads the caller's flag without changing it; false means the send was aborted. On abort
		/// it can delete the supports of every selected pile, then calls Refresh on the manager,
		/// restores the main window and returns true so the caller returns at once.
		/// </summary>
		private static bool IsSendingAborted(ref bool isNotAbordedSendDataToRobot, RobotGeoManager robotGeoManager, bool deleteSupports)
		{
			if (isNotAbordedSendDataToRobot)
			{
				return false;
			}
			if (deleteSupports)
			{
				foreach (var current in RobotGeoData.GetThis.Piles)
				{
					robotGeoManager.DeleteSupport(current.Id);
				}
			}
			robotGeoManager.Refresh();
			RestoreMainWindow();
			return true;
		}

		/// <summary>
		/// Restores the main window after an aborted send; a method of its own, so the sending loop
		/// runs where the WPF assemblies are absent.
		/// </summary>
		private static void RestoreMainWindow()
		{
			Application.Current.MainWindow.WindowState = WindowState.Normal;
		}
	}
}
